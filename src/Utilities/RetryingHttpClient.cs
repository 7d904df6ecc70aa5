using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Resources;
using Amazon.Fuel.Logging;
using Polly;
using Polly.Timeout;
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Amazon.Fuel.Common.Utilities
{
    /// <summary>
    /// Wrapper to allow for retries of HttpRequests.
    /// PostAsyncWithRetries and GetAsyncWithRetries send http requests asynchornously with an exponential backoff strategy
    /// that retries certain api calls when an http failure is detected.
    /// </summary>
    public class RetryingHttpClient : HttpClient
    {
        /// <summary>
        /// Api calls with these status codes will retry up to the max attempts.
        /// </summary>
        private static readonly HttpStatusCode[] HttpStatusCodesWorthRetrying = {
           HttpStatusCode.RequestTimeout, // 408
           HttpStatusCode.InternalServerError, // 500
           HttpStatusCode.BadGateway, // 502
           HttpStatusCode.ServiceUnavailable, // 503
           HttpStatusCode.GatewayTimeout // 504
        };

        private readonly IMetricsPlugin _metrics;

        public RetryingHttpClient(IMetricsPlugin metrics)
        {
            _metrics = metrics;
        }

        /// <summary>
        /// Http post operation with Abortable, Timeours and Retries support
        /// </summary>
        /// <param name="timeout">
        /// The timeout value is shared between all the retry operations, including the
        /// first try. If the DelegatingHandler itself notices a delay (timeout) it will
        /// also cancel the whole retry operation, regardless of how many retries you
        /// specify in .Retry(). Or in other words you should calculate your maximum
        /// expected delays../// </param>
        public Task<HttpResponseMessage> PostAsyncWithRetries(Uri uri, HttpContent httpContent, string requestName, TimeSpan timeout, CancellationToken cancellationToken = default(CancellationToken))
        {
            IMetricsTimer latencyTimer = _metrics.StartTimer($"{MetricStrings.SOURCE_PREFIX_HttpHandler}{requestName}", MetricStrings.METRIC_HttpLatency);
            return CreateHttpRetryPolicy(uri, requestName)
                .WrapAsync(Policy.TimeoutAsync(timeout))
                .ExecuteAsync((ct) =>
                {
                    return PostAsync(uri, httpContent, ct);
                }, cancellationToken)
                .ContinueWith((task) =>
                {
                    latencyTimer.Stop();
                    return task;
                }).Unwrap();
        }

        /// <summary>
        /// Http post operation with Abortable, Timeours and Retries support
        /// </summary>
        /// <param name="timeout">
        /// The timeout value is shared between all the retry operations, including the
        /// first try. If the DelegatingHandler itself notices a delay (timeout) it will
        /// also cancel the whole retry operation, regardless of how many retries you
        /// specify in .Retry(). Or in other words you should calculate your maximum
        /// expected delays../// </param>
        public Task<HttpResponseMessage> PostAsyncWithRetries(string uri, HttpContent httpContent, string requestName, TimeSpan timeout, CancellationToken cancellationToken = default(CancellationToken))
        {
            return PostAsyncWithRetries(new Uri(uri), httpContent, requestName, timeout, cancellationToken);
        }

        /// <summary>
        /// Http get operation with Retries support. 
        /// </summary>
        /// <param name="timeout">
        /// The timeout value is shared between all the retry operations, including the
        /// first try. If the DelegatingHandler itself notices a delay (timeout) it will
        /// also cancel the whole retry operation, regardless of how many retries you
        /// specify in .Retry(). Or in other words you should calculate your maximum
        /// expected delays../// </param>
        public Task<HttpResponseMessage> GetAsyncWithRetries(Uri uri, string requestName, TimeSpan timeout)
        {
            IMetricsTimer latencyTimer = _metrics.StartTimer($"{MetricStrings.SOURCE_PREFIX_HttpHandler}{requestName}", MetricStrings.METRIC_HttpLatency);

            return CreateHttpRetryPolicy(uri, requestName)
                .WrapAsync(Policy.TimeoutAsync(timeout))
                .ExecuteAsync((ct) =>
                {
                    return GetAsync(uri, ct);
                }, CancellationToken.None)
                .ContinueWith((task) =>
                {
                    latencyTimer.Stop();
                    return task;
                }).Unwrap();
        }

        /// <summary>
        /// Http get operation with Retries support. 
        /// </summary>
        /// <param name="timeout">
        /// The timeout value is shared between all the retry operations, including the
        /// first try. If the DelegatingHandler itself notices a delay (timeout) it will
        /// also cancel the whole retry operation, regardless of how many retries you
        /// specify in .Retry(). Or in other words you should calculate your maximum
        /// expected delays../// </param>
        public virtual Task<HttpResponseMessage> GetAsyncWithRetries(string uri, string requestName, TimeSpan timeout)
        {
            return GetAsyncWithRetries(new Uri(uri), requestName, timeout);
        }

        private Polly.Retry.RetryPolicy<HttpResponseMessage> CreateHttpRetryPolicy(Uri uri, string requestName)
        {
            string path = uri.AbsolutePath;

            return Policy
                .Handle<TimeoutRejectedException>()
                .Or<HttpRequestException>()
                .OrResult<HttpResponseMessage>(r => HttpStatusCodesWorthRetrying.Contains(r.StatusCode))
                .WaitAndRetryAsync(3, retryAttempt => TimeSpan.FromMilliseconds(100 * retryAttempt), (response, retryTimeSpan, retryCount, context) =>
                {
                    if (response.Exception is TimeoutRejectedException)
                    {
                        FuelLog.Warn($"A timeout occured while making an HttpCall. ", new { retryTimeSpan, requestName, path, retryCount });
                        _metrics.AddCounter($"{MetricStrings.SOURCE_PREFIX_HttpHandler}{requestName}", MetricStrings.METRIC_HttpTimeout);
                    }
                    else if (response.Exception is HttpRequestException hre)
                    {
                        FuelLog.Warn(hre, "An exception occured while making an HttpCall.", new { retryTimeSpan, requestName, path, retryCount });
                        _metrics.AddCounter($"{MetricStrings.SOURCE_PREFIX_HttpHandler}{requestName}", MetricStrings.METRIC_HttpRequestException);
                    }
                    else if (response.Result != null)
                    {
                        FuelLog.Warn($"A retryable status code received while making an HttpCall. ", new { retryTimeSpan, requestName, path, retryCount, response.Result.StatusCode });
                        _metrics.AddCounter($"{MetricStrings.SOURCE_PREFIX_HttpHandler}{requestName}", $"{MetricStrings.METRIC_PREFIX_StatusCode}{response.Result.StatusCode}");
                    }

                    _metrics.AddDiscreteValue($"{MetricStrings.SOURCE_PREFIX_HttpHandler}{requestName}", MetricStrings.METRIC_HttpRetryCount, retryCount);

                    response.Result?.Dispose();
                });
            }
    }
}
