/*
 * Follows crash reports from creation to upload: the rendered text of a CrashReportEvent and of a
 * ProcessLaunchFailedReportEvent, then the CrashReport sink storing one file per report in a temp
 * folder, and CrashReporterWorker uploading each file through CrashReportUploader and deleting it.
 * AnsweringHandler stands in for the server, answering OK and keeping every request and body.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Amazon.Fuel.Common.Configuration;
using Amazon.Fuel.Common.Logging;
using Amazon.Fuel.Common.Logging.Events;
using Amazon.Fuel.Common.Logging.Uploaders;
using Serilog;
using Xunit;

namespace Amazon.Fuel.Common.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test and disposes it afterwards, so each test gets its
    /// own empty folder.
    /// </summary>
    public class CrashReportTests : IDisposable
    {
        private readonly TempFolder _temp = new TempFolder();

        public void Dispose() => _temp.Dispose();

        /// <summary>
        /// Thrown rather than just constructed, so the exception carries a stack trace as a real
        /// crash would, plus an inner exception whose message must also appear.
        /// </summary>
        private static Exception Thrown()
        {
            try
            {
                throw new InvalidOperationException("the game fell over", new IOException("disk gone"));
            }
            catch (Exception e)
            {
                return e;
            }
        }

        [Fact]
        public void CrashReportCarriesMetadataAndException()
        {
            var report = CrashReportEvent.Create(Constants.CrashScope.Helper, Constants.CrashType.UnhandledException, Thrown(), "unit test", "more facts");
            var text = report.RenderMessage();

            // Metadata lines end in "\n"; both the ContentType line and the Source of the events
            // section come from the "unit test" argument.
            Assert.StartsWith("[Metadata]\nProcess: ", text);
            Assert.Contains("\nVersion: " + new AppInfo().Version + "\n", text);
            Assert.Contains("\nCrashType: Prod_Helper_UnhandledException\n", text);
            Assert.Contains("\nContentType: unit test\n", text);
            Assert.Contains("\n[Events]\nSource: unit test", text);
            Assert.Contains("more facts", text);
            Assert.Contains("System.InvalidOperationException: the game fell over", text);
            Assert.Contains("disk gone", text);
            // The hash is 32 lowercase hex digits and names the stored file, so a report whose
            // hash matches one still waiting is not stored twice.
            Assert.Matches("^[0-9a-f]{32}$", report.EventsHash);
        }

        [Fact]
        public void LaunchFailureReportDescribesFolders()
        {
            var game = Directory.CreateDirectory(Path.Combine(_temp.Path, "Library", "Game")).FullName;
            var exe = Path.Combine(game, "game.exe");
            File.WriteAllText(exe, "");

            var text = ProcessLaunchFailedReportEvent.Create(Constants.CrashScope.Launcher, Constants.CrashType.ProcessLaunchFailed,
                Thrown(), game, exe, new TestOSDriver(_temp.Path), "amzn1.adg.product.game", "version-7").RenderMessage();

            Assert.Contains("CrashType: Prod_Launcher_ProcessLaunchFailed", text);
            Assert.Contains("ADG Product ID: amzn1.adg.product.game", text);
            Assert.Contains("SDS Version ID: version-7", text);
            Assert.Contains("game executable has needed user permissions: True", text);
            // The folder listing puts each file on a new line under its folder, indented two
            // spaces.
            Assert.Contains("Contents of launchFolder: " + game + Environment.NewLine + "  " + exe, text);
            Assert.Contains("gameLibrary: " + Path.Combine(_temp.Path, "Library"), text);
        }

        [Fact]
        public void SinkStoresReportsAndWorkerUploadsThem()
        {
            var handler = new AnsweringHandler(HttpStatusCode.OK);
            var uploader = new CrashReportUploader(new HttpClient(handler), new AppInfo(), new ReallyOptimisticNetworkDetector(), new TestMetrics());
            var logger = new LoggerConfiguration().WriteTo.CrashReport(_temp.Path).CreateLogger();
            var first = CrashReportEvent.Create(Constants.CrashScope.Launcher, Constants.CrashType.UnhandledException, Thrown());
            logger.Write(first);
            // The sink ignores events that are not crash reports, so this line adds no file.
            logger.Information("not a crash");

            var stored = Assert.Single(Directory.GetFiles(_temp.Path));
            Assert.Equal(first.EventsHash + ".crash", Path.GetFileName(stored));
            Assert.Equal(first.RenderMessage(), File.ReadAllText(stored));

            // The worker is expected to upload and delete the file already waiting and also the
            // report written while it runs; Wait.Until polls until each has happened.
            using (new CrashReporterWorker(uploader, _temp.Path, logger))
            {
                Wait.Until(() => handler.Requests.Count == 1 && !File.Exists(stored));
                logger.Write(CrashReportEvent.Create(Constants.CrashScope.Helper, Constants.CrashType.UnhandledException, new Exception("later")));
                Wait.Until(() => handler.Requests.Count == 2 && !Directory.GetFiles(_temp.Path).Any());
            }
            Assert.All(handler.Requests, r => Assert.Equal("CrashReport", r.Headers.GetValues("X-Content-Type").Single()));
            Assert.Contains("Exception: later", handler.Bodies[1]);
        }
    }
}
