/*
 * Counts retries and reports whether another retry is wanted.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface IRetryPolicy
    {

        void IncrementRetries();

        bool WantRetry { get; }
    }
}
