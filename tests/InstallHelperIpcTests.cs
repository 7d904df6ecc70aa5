using System;
using System.Linq;
using System.Threading;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Implementations;
using Amazon.Fuel.Common.IPC;
using Amazon.Fuel.Common.Messages;
using Xunit;

namespace Amazon.Fuel.Common.Tests
{
    public class InstallHelperIpcTests : IDisposable
    {
        private readonly TempFolder _temp = new TempFolder();
        /// <summary>
        /// Collects counter names, so tests can check that a timeout was or was not recorded.
        /// </summary>
        private readonly TestMetrics _metrics = new TestMetrics();
        /// <summary>
        /// Every process it starts is kept in Started, in launch order. Tests use that list to
        /// count helpers and to kill them.
        /// </summary>
        private readonly TestProcessLauncher _launcher = new TestProcessLauncher();
        private readonly MessengerHub _hub = new MessengerHub();
        private readonly InstallHelperIpcController _controller;

        public InstallHelperIpcTests()
        {
            _controller = new InstallHelperIpcController(new TestOSDriver(_temp.Path), new TestPathResolver(), _launcher, _hub, _metrics);
        }

        public void Dispose()
        {
            // Only processes still running are killed, so a failed test leaves no helper alive
            // while its temp folder is deleted.
            foreach (var process in _launcher.Started.Where(p => !p.HasExited))
            {
                process.Kill();
            }
            _temp.Dispose();
        }

        /// <summary>
        /// Sends an install or update request for one product and blocks until a completion message
        /// for that same product arrives. The filter stops a completion for another product from
        /// answering this call.
        /// </summary>
        private SendAndWaitResponse<IpcGameInstallUpdateComplete> Install(InstallHelperSession session, string product, TimeSpan timeout = default(TimeSpan))
        {
            var productId = new ProductId(product);
            // Of the two flags, the last is IsUpdate, which the completion is expected to echo
            // back as true.
            return _controller.SendAndWaitForNextAsync<IpcGameInstallUpdateComplete>(session,
                new IpcGameInstallUpdateRequest(this, productId, _temp.Path, false, true), timeout,
                m => m.AdgProductId == productId).GetAwaiter().GetResult();
        }

        [Fact]
        public void HelperInstallsEachRequestedProductAndStopsOnTerminate()
        {
            var session = _controller.Start(_hub);
            Assert.Equal(LaunchResult.EStatus.SUCCESS, session.StatusAfterLaunch);
            Assert.True(session.IsConnected);

            // The first call allows 20 seconds for the new helper to come up. The second passes
            // the zero default timeout and still expects its reply.
            var first = Install(session, "amzn1.adg.product.one", TimeSpan.FromSeconds(20));
            var second = Install(session, "amzn1.adg.product.two");
            Assert.Equal(SendAndWaitResponse<IpcGameInstallUpdateComplete>.EResult.Success, first.Result);
            Assert.Equal(new ProductId("amzn1.adg.product.one"), first.Message.AdgProductId);
            Assert.Equal(EInstallUpdateProductResult.Succeeded, first.Message.Result);
            Assert.True(first.Message.IsUpdate);
            // The reply is tied to the same session object that sent the request.
            Assert.Same(session, first.Message.Session);
            Assert.Equal(new ProductId("amzn1.adg.product.two"), second.Message.AdgProductId);

            // Both installs went through one helper; Single fails if a second was launched.
            var helper = _launcher.Started.Single();
            _controller.Stop(session, true);
            Assert.True(helper.WaitForExit(10000));
            // Stopping with true must let the helper exit on its own with code 0 within 10
            // seconds, and no message may have timed out along the way.
            Assert.Equal(0, helper.ExitCode);
            Assert.DoesNotContain("InstallHelperIpcController/IpcMsgTimeout", _metrics.Counters);
        }

        [Fact]
        public void ReplyThatNeverComesTimesOut()
        {
            var session = _controller.Start(_hub);
            var response = _controller.SendAndWaitForNextAsync<IpcEnsureInitialRequirementsComplete>(session,
                new IpcEnsureInitialRequirements(this), TimeSpan.FromMilliseconds(500)).GetAwaiter().GetResult();
            // A timeout yields a Failure_Timeout result with no message, and the timeout counter
            // is recorded.
            Assert.Equal(SendAndWaitResponse<IpcEnsureInitialRequirementsComplete>.EResult.Failure_Timeout, response.Result);
            Assert.Null(response.Message);
            Assert.Contains("InstallHelperIpcController/IpcMsgTimeout", _metrics.Counters);
            _controller.Stop(session, true);
        }

        [Fact]
        public void RestartedSessionAnswersThroughNewHelper()
        {
            var session = _controller.Start(_hub);
            var firstHelper = _launcher.Started.Single();
            // Restart must end the first helper and launch a second one, and the session must then
            // point at the new process.
            _controller.Restart(session);

            Assert.True(firstHelper.WaitForExit(10000));
            Assert.Equal(2, _launcher.Started.Count);
            Assert.Equal(_launcher.Started.Last().Id, session.ProcessId);
            Assert.Equal(SendAndWaitResponse<IpcGameInstallUpdateComplete>.EResult.Success,
                Install(session, "amzn1.adg.product.after-restart", TimeSpan.FromSeconds(20)).Result);
            _controller.Stop(session, true);
        }

        [Fact]
        public void HelperThatDiesPublishesTotalFailure()
        {
            var failures = 0;
            // The subscription is disposed at the end of the block, so no later test sees this
            // counter change.
            using (_hub.Subscribe<InstallHelperTotalFailure>(m => Interlocked.Increment(ref failures)))
            {
                var session = _controller.Start(_hub);
                // Killing the helper from outside must publish a total-failure message and put the
                // session into shutdown. Both are polled, because they happen on other threads.
                _launcher.Started.Single().Kill();
                Wait.Until(() => failures > 0);
                Wait.Until(() => session.IsShuttingDown);
            }
        }

        [Fact]
        public void FailedLaunchStartsNoThreads()
        {
            // With a failed launch the session must start neither its listen thread nor its
            // publish thread and must not report a connection.
            _launcher.Fail = true;
            var session = _controller.Start(_hub);
            Assert.NotEqual(LaunchResult.EStatus.SUCCESS, session.StatusAfterLaunch);
            Assert.Null(session.ListenLoopThread);
            Assert.Null(session.MessagePublishThread);
            Assert.False(session.IsConnected);
        }
    }
}
