/*
 * Implements IRetryPolicy with no retry count, always asking for another retry.
 */
using Amazon.Fuel.Common.Contracts;

namespace Amazon.Fuel.Common.Utilities
{
    /// <summary>
    /// Retry infinitely
    /// </summary>
    public class RetryInfinitePolicy : IRetryPolicy
    {
        public RetryInfinitePolicy()
        {

        }

        /// <summary>
        /// No counter is kept, so this call never changes WantRetry.
        /// </summary>
        public void IncrementRetries()
        {
        }

        public bool WantRetry
        {
            get { return true; }
        }
    }
}
