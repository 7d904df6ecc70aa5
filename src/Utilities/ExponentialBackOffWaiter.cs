using System.Threading;

namespace Amazon.Fuel.Common.Utilities
{
    /// <summary>
    /// @brief Use when busy waiting on a multi-tread process
    ///        progress from CPU to release from CPU
    ///        first wait times will be low and will increase after time
    /// </summary>
    public class ExponentialBackOffWaiter
    {
        private int m_wait_iterator;
        private const int CPU_BURN_ITERATIONS = 8;
        private const int CPU_BURN_SPINS = 10;
        private const int YIELD_ITERATIONS = 64;

        public void Wait()
        {
            m_wait_iterator++;
            if (m_wait_iterator < CPU_BURN_ITERATIONS)
            {
                Thread.SpinWait(CPU_BURN_SPINS);
                return;
            }
            if (m_wait_iterator < YIELD_ITERATIONS)
            {
                Thread.Yield();
                return;
            }
            Thread.Sleep(1);
        }

        public void Reset()
        {
            m_wait_iterator = 0;
        }
    }
}
