/*
 * Retries an async task that reports success as a bool, with optional waits between attempts and
 * optional cancellation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Serilog;

namespace Amazon.Fuel.Common.Utilities
{
    public static class LogicUtilities
    {
        /// <summary>
        /// Makes up to maxRetryCount + 1 attempts, passing the 1-based attempt number, and returns
        /// true on the first success. If maxRetryCount is 0, only one attempt is made. A negative
        /// value makes no attempts and returns false.
        /// </summary>
        public static async Task<bool> DoWithRetryAsync(Func<int, Task<bool>> taskWithAttemptCount, int maxRetryCount, int[] retryWaitSec = null, CancellationToken? cancelToken = null)
        {
            int attemptCount = 1;

            while (attemptCount <= maxRetryCount + 1)
            {
                if (attemptCount > 1)
                {
                    Log.Information($"DoWithRetryAsync() Retrying task (attempts:{attemptCount}/{maxRetryCount + 1})");

                    if (retryWaitSec?.Length > 0)
                    {
                        // Attempt n waits retryWaitSec[n - 2], and the last entry repeats. For
                        // example, with {1, 5} and a maxRetryCount of 3, attempts 2, 3 and 4 wait
                        // 1, 5 and 5 seconds.
                        int waitTimeSec = retryWaitSec[Math.Min(retryWaitSec.Length - 1, attemptCount - 2)];
                        Log.Information($"DoWithRetryAsync() Waiting for '{waitTimeSec}' sec.");
                        if (cancelToken != null)
                        {
                            // If the token is canceled during this wait, Task.Delay throws
                            // TaskCanceledException, so the method fails instead of returning
                            // true.
                            await Task.Delay(TimeSpan.FromSeconds(waitTimeSec), cancelToken.Value);
                        }
                        else
                        {
                            await Task.Delay(TimeSpan.FromSeconds(waitTimeSec));
                        }
                    }
                }

                if (cancelToken?.IsCancellationRequested == true)
                {
                    Log.Information($"DoWithRetryAsync() Task cancelled (attempts:{attemptCount}/{maxRetryCount + 1})");
                    // Cancellation observed between attempts is reported as true, the same result
                    // as success.
                    return true;
                }

                if (await taskWithAttemptCount(attemptCount))
                    return true;

                if (cancelToken?.IsCancellationRequested == true)
                {
                    Log.Information($"DoWithRetryAsync() Task cancelled (attempts:{attemptCount}/{maxRetryCount + 1})");
                    return true;
                }

                attemptCount++;
            }

            Log.Information($"DoWithRetryAsync() Maximum attempts exceeded ({maxRetryCount + 1})");
            return false;
        }
    }
}
