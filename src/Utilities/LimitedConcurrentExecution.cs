using System;
using System.Threading;

namespace Amazon.Fuel.Common.Utilities
{
    /// <summary>
    /// Counting gate that caps how many callers run a section at once. AquireLock spins, then
    /// yields, then sleeps until the count is below the maximum, and takes a slot by
    /// compare-and-exchange. The returned Lock gives the slot back when disposed.
    /// </summary>
    public class LimitedConcurrentExecution
    {
        private long m_currentlyRunning;
        public long Concurrent => Interlocked.Read(ref m_currentlyRunning);

        /// <summary>
        /// With the default of 1, the gate behaves like a mutex.
        /// </summary>
        private long m_maxConcurrent = 1;

        public long MaxConcurrent
        {
            get => Interlocked.Read(ref m_maxConcurrent);
            set => m_maxConcurrent = value;
        }

        public LimitedConcurrentExecution() { }

        public LimitedConcurrentExecution(long maxConcurrent)
        {
            MaxConcurrent = maxConcurrent;
        }

        public Lock AquireLock()
        {
            // A fresh waiter per call means each acquisition starts with cheap spins before
            // backing off.
            var waiter = new ExponentialBackOffWaiter();
            while (true)
            {
                var running = Interlocked.Read(ref m_currentlyRunning);
                // The exchange succeeds only if no other thread changed the count since it was
                // read. Otherwise the loop rereads and retries, so two callers cannot take the
                // same last slot.
                if ((running < m_maxConcurrent) && (Interlocked.CompareExchange(ref m_currentlyRunning, running + 1, running) == running))
                {
                    return new Lock(this);
                }
                else
                {
                    waiter.Wait();
                }
            }
        }

        public class Lock : IDisposable
        {
            LimitedConcurrentExecution _limitedConcurrentExecution;
            internal Lock(LimitedConcurrentExecution execution)
            {
                _limitedConcurrentExecution = execution;
            }
            /// <summary>
            /// This is an explicit interface implementation, so the lock is released only through
            /// IDisposable, for example with using. The null check makes a repeated Dispose do
            /// nothing.
            /// </summary>
            void IDisposable.Dispose()
            {
                if (_limitedConcurrentExecution != null)
                {
                    Interlocked.Decrement(ref _limitedConcurrentExecution.m_currentlyRunning);
                    _limitedConcurrentExecution = null;
                }
            }
            /// <summary>
            /// A lock that is collected without being disposed throws from the finalizer, because
            /// its slot was never returned.
            /// </summary>
            ~Lock()
            {
                if (_limitedConcurrentExecution != null)
                {
                    throw new Exception("LimitedConcurrentExecution lock was not dispossed");
                }
            }
        }
    }
}
