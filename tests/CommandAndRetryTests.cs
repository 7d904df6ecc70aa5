/*
 * Checks two helpers: the runners that execute an elevated command under its TimeoutMS and call
 * Abort when it runs over, and the retry logic of LogicUtilities.DoWithRetryAsync and
 * RetryingHttpClient. SleepCommand finishes after SleepMs, so each case picks a timeout shorter or
 * longer than that. The HTTP cases talk to LoopbackServer, which answers with a scripted list of
 * statuses and records each request, and read TestMetrics to see which failures and retries were
 * counted.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Utilities;
using Xunit;

namespace Amazon.Fuel.Common.Tests
{
    public class CommandAndRetryTests
    {
        private class SleepCommand : IElevatedIpcCommand<string>
        {
            /// <summary>
            /// Aborted shows whether the runner gave up on the command; Abort only sets the flag,
            /// so Execute still runs to the end of SleepMs.
            /// </summary>
            public int TimeoutMS { get; set; }
            public int SleepMs { get; set; }
            public bool Aborted { get; private set; }
            public string TimeoutMessage => "timed out";

            public async Task<string> Execute()
            {
                await Task.Delay(SleepMs);
                return "done";
            }

            public void Abort() => Aborted = true;
        }

        [Fact]
        public void CommandWithinItsTimeGivesItsResult()
        {
            var cmd = new SleepCommand { TimeoutMS = 5000, SleepMs = 10 };
            Assert.Equal("done", ElevatedCommandRunner<string>.Execute(cmd, out var wasTimeout));
            Assert.False(wasTimeout);
            // The test expects a TimeoutMS of 0 not to cut off a 50 ms command, so zero works as
            // no limit here.
            Assert.Equal("done", ElevatedIpcCommandRunner<string>.ExecuteIpc(new SleepCommand { TimeoutMS = 0, SleepMs = 50 }));
            Assert.False(cmd.Aborted);
        }

        [Fact]
        public void CommandPastItsTimeIsAbortedAndReportedAsTimeout()
        {
            var cmd = new SleepCommand { TimeoutMS = 50, SleepMs = 5000 };
            // ThrowsAsync returns a task, so Wait lets the assertion finish before Aborted is
            // read; a 50 ms limit against a 5000 ms sleep forces the timeout.
            Assert.ThrowsAsync<ElevatedCommandRunner<string>.TimeoutException>(() => ElevatedCommandRunner<string>.ExecuteAsyncWithTimeout(cmd)).Wait();
            Assert.True(cmd.Aborted);

            // On timeout Execute is expected to give null with wasTimeout set, while ExecuteIpc
            // gives the command's TimeoutMessage.
            Assert.Null(ElevatedCommandRunner<string>.Execute(new SleepCommand { TimeoutMS = 50, SleepMs = 5000 }, out var wasTimeout));
            Assert.True(wasTimeout);
            Assert.Equal("timed out", ElevatedIpcCommandRunner<string>.ExecuteIpc(new SleepCommand { TimeoutMS = 50, SleepMs = 5000 }));
        }

        [Fact]
        public void RetriesUpToTheCountWithTheGivenWaits()
        {
            var attempts = new List<int>();
            var sw = Stopwatch.StartNew();
            // Two retries mean three calls, numbered from 1; the waits 0 and 1 add up to one, and
            // the 900 ms floor shows the test expects them in seconds.
            var result = LogicUtilities.DoWithRetryAsync(a => { attempts.Add(a); return Task.FromResult(false); }, 2, new[] { 0, 1 }).Result;

            Assert.False(result);
            Assert.Equal(new[] { 1, 2, 3 }, attempts);
            Assert.InRange(sw.ElapsedMilliseconds, 900, 5000);
            Assert.True(LogicUtilities.DoWithRetryAsync(a => Task.FromResult(a == 2), 5).Result);
            Assert.True(new RetryInfinitePolicy().WantRetry);
        }

        [Fact]
        public void CancellationEndsRetriesAsDone()
        {
            var cancel = new CancellationTokenSource();
            var attempts = 0;
            // The action cancels on its first call; the test expects no second call and a result
            // of true, so cancellation counts as done, not as failure.
            var result = LogicUtilities.DoWithRetryAsync(a => { attempts++; cancel.Cancel(); return Task.FromResult(false); }, 5, null, cancel.Token).Result;
            Assert.True(result);
            Assert.Equal(1, attempts);
        }

        /// <summary>Answers requests on a loopback port with the given statuses, one each.</summary>
        private sealed class LoopbackServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            public string Url { get; }
            public List<string> Requests { get; } = new List<string>();

            /// <summary>
            /// Answers one request per status, in order, on a background task, recording each as
            /// method and body, such as "POST payload"; once the statuses run out, no further
            /// request is answered.
            /// </summary>
            public LoopbackServer(params HttpStatusCode[] statuses)
            {
                Url = $"http://localhost:{FreePort()}/api/";
                _listener.Prefixes.Add(Url);
                _listener.Start();
                Task.Run(() =>
                {
                    foreach (var status in statuses)
                    {
                        var context = _listener.GetContext();
                        using (var reader = new StreamReader(context.Request.InputStream))
                        {
                            Requests.Add(context.Request.HttpMethod + " " + reader.ReadToEnd());
                        }
                        context.Response.StatusCode = (int)status;
                        context.Response.Close();
                    }
                });
            }

            public static int FreePort()
            {
                // Binding port 0 lets the system pick a free port, which is read back and released
                // for the listener or, for the connection test, left with nothing listening.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                return port;
            }

            public void Dispose() => _listener.Close();
        }

        [Fact]
        public void RetryableStatusesAreRetriedUntilSuccess()
        {
            var metrics = new TestMetrics();
            using (var server = new LoopbackServer(HttpStatusCode.ServiceUnavailable, HttpStatusCode.RequestTimeout, HttpStatusCode.OK))
            using (var client = new RetryingHttpClient(metrics))
            {
                // 503 and 408 are retried and the 200 ends it; the same body is sent on each of
                // the three attempts.
                var response = client.PostAsyncWithRetries(server.Url, new StringContent("payload"), "unit", TimeSpan.FromSeconds(30)).Result;
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Equal(new[] { "POST payload", "POST payload", "POST payload" }, server.Requests);
            }
            // Each retried status is counted under the name passed in, here "unit", and the retry
            // number is recorded as 1, then 2.
            Assert.Equal(new[] { "HttpHandler-unit/StatusCode-ServiceUnavailable", "HttpHandler-unit/StatusCode-RequestTimeout" }, metrics.Counters);
            Assert.Equal(new[] { "HttpHandler-unit/HTTPRetryCount=1", "HttpHandler-unit/HTTPRetryCount=2" }, metrics.DiscreteValues);
        }

        [Fact]
        public void RetriesStopAfterThreeAndOtherStatusesAreNotRetried()
        {
            var metrics = new TestMetrics();
            using (var server = new LoopbackServer(Enumerable.Repeat(HttpStatusCode.BadGateway, 4).Concat(new[] { HttpStatusCode.NotFound }).ToArray()))
            using (var client = new RetryingHttpClient(metrics))
            {
                // Four 502 answers are the first try and three retries, after which the last 502
                // response is returned, not thrown.
                Assert.Equal(HttpStatusCode.BadGateway, client.GetAsyncWithRetries(server.Url, "unit", TimeSpan.FromSeconds(30)).Result.StatusCode);
                Assert.Equal(4, server.Requests.Count);
                // 404 is not retried, so the request count rises by one and no retry value is
                // added, leaving the three from the 502 call.
                Assert.Equal(HttpStatusCode.NotFound, client.GetAsyncWithRetries(server.Url, "unit", TimeSpan.FromSeconds(30)).Result.StatusCode);
                Assert.Equal(5, server.Requests.Count);
            }
            Assert.Equal(3, metrics.DiscreteValues.Count);
        }

        [Fact]
        public void RequestExceptionsAreRetriedThenThrown()
        {
            var metrics = new TestMetrics();
            using (var client = new RetryingHttpClient(metrics))
            {
                var url = $"http://localhost:{LoopbackServer.FreePort()}/nothing-listens";
                // With nothing on the port every attempt fails to connect; the test expects three
                // counted exceptions, then the HttpRequestException, wrapped in AggregateException
                // by Result.
                var error = Assert.Throws<AggregateException>(() => client.GetAsyncWithRetries(url, "unit", TimeSpan.FromSeconds(30)).Result);
                Assert.IsType<HttpRequestException>(error.InnerException);
            }
            Assert.Equal(Enumerable.Repeat("HttpHandler-unit/HTTPRequestException", 3), metrics.Counters);
        }
    }
}
