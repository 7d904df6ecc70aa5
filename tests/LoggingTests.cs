/*
 * Tests the file sinks, the log uploader and the two logging modes of LoggerBaseConfig. The sinks
 * write formatted events to timestamped files in a temp folder. They roll files by size or by time
 * span and keep only a set number of files. Finished files go to LogUploader, which posts each
 * file with headers and a text envelope, then deletes it on success or puts it back on failure.
 * Uploads go to a fake HTTP handler, whose requests and bodies are checked. A detector chosen per
 * test decides whether the uploader sees a network. The mode tests set Serilog's static Log, so
 * Dispose closes it before the folder is removed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using Amazon.Fuel.Common.Configuration;
using Amazon.Fuel.Common.Implementations;
using Amazon.Fuel.Common.Logging.Sinks;
using Amazon.Fuel.Common.Logging.Uploaders;
using Amazon.Fuel.Plugin.Logger;
using Curse.Logging;
using Ext.Auth.Map;
using Serilog;
using Serilog.Events;
using Xunit;

namespace Amazon.Fuel.Common.Tests
{
    public class LoggingTests : IDisposable
    {
        private readonly TempFolder _temp = new TempFolder();
        private readonly TestMetrics _metrics = new TestMetrics();

        public void Dispose()
        {
            // Closing the static logger first releases its file handles; otherwise deleting the
            // temp folder can fail on files still open.
            Log.CloseAndFlush();
            _temp.Dispose();
        }

        private LogUploader Uploader(HttpMessageHandler handler, INetworkDetector detector = null)
        {
            // Unless a test passes its own detector, one that always reports a network is used, so
            // uploads are attempted.
            return new LogUploader(new HttpClient(handler), new AppInfo(), detector ?? new ReallyOptimisticNetworkDetector(), _metrics);
        }

        /// <summary>
        /// File names carry a timestamp, so sorting them by name puts the files in the order they
        /// were written.
        /// </summary>
        private string[] LogFiles(string pattern = "fuel-*.log") => Directory.GetFiles(_temp.Path, pattern).OrderBy(f => f).ToArray();

        [Fact]
        public void AmazonSinkWritesTemplateToPrefixedFileUntilLimit()
        {
            var exceeded = 0;
            var logger = new LoggerConfiguration()
                .WriteTo.AmazonSink(_temp.Path, "unit-", outputTemplate: "{Level}|{Message}\n", fileSizeLimitBytes: 40,
                    fileSizeLimitExceededCallBack: () => exceeded++)
                .CreateLogger();
            logger.Information("first {Number}", 1);
            logger.Warning("second");
            logger.Error("third is too long");
            logger.Error("x");
            logger.Dispose();

            var file = Assert.Single(Directory.GetFiles(_temp.Path));
            // The prefix is followed by a timestamp down to milliseconds.
            Assert.Matches(@"unit-\d{4}-\d\d-\d\d-\d\d-\d\d-\d\d-\d{3}\.log$", file);
            Assert.Equal("Information|first 1\nWarning|second\n", File.ReadAllText(file));
            Assert.Equal(1, exceeded);
        }

        [Fact]
        public void AmazonLogRollsAtSizeLimitAndUploadsFinishedFiles()
        {
            var handler = new AnsweringHandler(HttpStatusCode.OK);
            var logger = new LoggerConfiguration()
                .WriteTo.AmazonLog(Uploader(handler), Path.Combine(_temp.Path, "fuel.log"), outputTemplate: "{Message}\n", fileSizeLimitBytes: 30)
                .CreateLogger();
            for (var i = 0; i < 5; i++)
            {
                logger.Information("event number {N}", i);
            }

            // The two full files are uploaded and deleted in the background, so the test polls
            // until two requests have gone out and one file is left.
            Wait.Until(() => handler.Requests.Count == 2 && LogFiles().Length == 1);
            // The two uploads can finish in either order, so their bodies are joined before
            // searching.
            Assert.Contains("event number 0\nevent number 1\n", handler.Bodies[0] + handler.Bodies[1]);
            Assert.Contains("event number 2\nevent number 3\n", handler.Bodies[0] + handler.Bodies[1]);
            logger.Dispose();
            // Disposing the logger neither uploads nor deletes the current file, which still holds
            // the fifth event.
            Assert.Equal("event number 4\n", File.ReadAllText(LogFiles().Single()));
        }

        [Fact]
        public void AmazonLogRollsAfterRollSpanAndKeepsNewestFiles()
        {
            var logger = new LoggerConfiguration()
                .WriteTo.AmazonLog(Uploader(new AnsweringHandler(HttpStatusCode.OK), new OfflineDetector()), Path.Combine(_temp.Path, "fuel.log"),
                    outputTemplate: "{Message}\n", retainedFileCountLimit: 2, rollSpan: TimeSpan.FromMilliseconds(1))
                .CreateLogger();
            // A 20 ms sleep against a 1 ms roll span puts each event in its own file. With a limit
            // of two, only the files for events 2 and 3 remain.
            for (var i = 0; i < 4; i++)
            {
                logger.Information("event {N}", i);
                Thread.Sleep(20);
            }
            logger.Dispose();

            Assert.Equal(new[] { "event 2\n", "event 3\n" }, LogFiles().Select(File.ReadAllText));
        }

        [Fact]
        public void SendLogsForProcessingUploadsEarlierFilesOnly()
        {
            // Its name matches the sink's fuel-*.log pattern, so it counts as a file from an
            // earlier run. other.log does not match.
            var earlier = _temp.File("fuel-2020-01-01-00-00-00-000.log", "left by an earlier run\n");
            var unrelated = _temp.File("other.log", "not ours\n");
            var handler = new AnsweringHandler(HttpStatusCode.OK);
            AmazonLogSink sink = null;
            var logger = new LoggerConfiguration()
                .WriteTo.AmazonLog(Uploader(handler), Path.Combine(_temp.Path, "fuel.log"), registerSink: s => sink = s)
                .CreateLogger();
            logger.Information("this run");

            Assert.True(sink.SendLogsForProcessing().Result);
            // The envelope header ends at the first blank-line run "\n\n\n". The rest of the body
            // is the file content, and only the earlier file's text was sent.
            Assert.Equal(new[] { "left by an earlier run\n" }, handler.Bodies.Select(b => b.Substring(b.IndexOf("\n\n\n") + 3)));
            Assert.False(File.Exists(earlier));
            Assert.True(File.Exists(unrelated));
            // The file for the current run is neither uploaded nor deleted and remains the one
            // fuel-*.log file.
            Assert.Single(LogFiles());
            logger.Dispose();
        }

        [Fact]
        public void UploadPostsEnvelopeWithHeadersAndDeletesFile()
        {
            var file = _temp.File("fuel.log", "hello");
            var handler = new AnsweringHandler(HttpStatusCode.OK);

            Assert.True(Uploader(handler).Upload(file).Result);

            var request = Assert.Single(handler.Requests);
            Assert.Equal(HttpMethod.Post, request.Method);
            Assert.StartsWith(DetUploader.BaseAddress + "?key=", request.RequestUri.ToString());
            // The file name is the last part of the query string after key=.
            Assert.EndsWith("fuel.log", request.RequestUri.Query);
            Assert.Equal(DeviceInfo.DSN, request.Headers.GetValues("X-DSN").Single());
            Assert.Equal(DetUploader.ContentTypeUserLogs, request.Headers.GetValues("X-Content-Type").Single());
            Assert.Equal(new AppInfo().Version, request.Headers.GetValues("X-DeviceFirmwareVersion").Single());
            // The body is a text header followed by the raw file. Content-Length is 5, the length
            // of "hello", and three newlines separate the header from the content.
            Assert.Equal("MFBS/1.0 1\nContent-Name: Content\nContent-Encoding: text\nContent-Length: 5\n\n\nhello", handler.Bodies.Single());
            // A successful upload deletes the local file and records the status-code counter and
            // an availability value of 1.
            Assert.False(File.Exists(file));
            Assert.Contains("DetUploader/StatusCode-OK", _metrics.Counters);
            Assert.Contains("DetUploader/LogUploadAvailability=1", _metrics.DiscreteValues);
        }

        [Theory]
        [InlineData(0, "DetUploader/EmptyLogFile")]
        [InlineData(2 * 1024 * 1024 + 1, "DetUploader/LogFileTooLarge")]
        public void EmptyOrTooLargeFileIsDeletedWithItsCounter(int size, string counter)
        {
            var file = _temp.File("fuel.log", new string('x', size));
            var handler = new AnsweringHandler(HttpStatusCode.OK);

            Assert.True(Uploader(handler).Upload(file).Result);
            Assert.False(File.Exists(file));
            Assert.Empty(handler.Requests);
            Assert.Contains(counter, _metrics.Counters);
        }

        [Fact]
        public void OfflineUploadLeavesFile()
        {
            var file = _temp.File("fuel.log", "hello");
            var handler = new AnsweringHandler(HttpStatusCode.OK);

            // With no network the call returns false before any request and leaves the file alone.
            Assert.False(Uploader(handler, new OfflineDetector()).Upload(file).Result);
            Assert.True(File.Exists(file));
            Assert.Empty(handler.Requests);
        }

        [Theory]
        [InlineData(false, "DetUploader/StatusCode-InternalServerError")]
        [InlineData(true, "DetUploader/HTTPRequestException")]
        public void FailedPostPutsFileBack(bool throwOnSend, string counter)
        {
            var file = _temp.File("fuel.log", "hello");
            var handler = new AnsweringHandler(HttpStatusCode.InternalServerError) { Throw = throwOnSend };

            Assert.False(Uploader(handler).Upload(file).Result);
            // The file is back with its content unchanged, and no other copy is left behind in the
            // folder.
            Assert.Equal("hello", File.ReadAllText(file));
            Assert.Single(Directory.GetFiles(_temp.Path));
            Assert.Contains(counter, _metrics.Counters);
        }

        [Fact]
        public void DevModeLogsDebugToLocalFileAndKeepsLevelAfterRecreate()
        {
            // The extra true argument is what switches on the dev-mode paths checked below.
            var os = new TestOSDriver(_temp.Path, true);
            // Building the config sets up the static Log, so the following Log calls go to the
            // dev-mode file.
            var config = new LoggerBaseConfig(os, new LogCategory("unit"), _metrics, "", true);
            Log.Debug("dev line {Number}", 1);
            config.FlushAndRecreateLogger();
            // Recreating the logger must keep the Debug minimum level rather than fall back to the
            // default.
            Assert.True(Log.IsEnabled(LogEventLevel.Debug));
            Log.Debug("after recreate");
            Log.CloseAndFlush();

            // In dev mode, logs go to the no-upload folder under a fixed fuel_dev_mode prefix.
            // Dumps go to Dumps_NoUpload, and the upload folder is never created.
            var logs = Path.Combine(os.CurseLogDirectory, "Fuel_TrimLogs_NoUpload");
            var text = string.Concat(Directory.GetFiles(logs, "fuel_dev_mode-*.log").Select(File.ReadAllText));
            Assert.Contains("Debug] [] dev line 1", text);
            Assert.Contains("after recreate", text);
            Assert.True(Directory.Exists(Path.Combine(os.AppDataPathFull, "Dumps_NoUpload")));
            Assert.False(Directory.Exists(Path.Combine(os.CurseLogDirectory, "Fuel_TrimLogs")));
        }

        [Fact]
        public void UploadModeLogsInformationToUploadingFileAndCurseCategory()
        {
            var os = new TestOSDriver(_temp.Path);
            var trace = new StringWriter();
            var listener = new TextWriterTraceListener(trace);
            // The listener captures what the config also writes through Trace, in the "[Info]
            // [category]" form checked below.
            Trace.Listeners.Add(listener);
            try
            {
                new LoggerBaseConfig(os, new LogCategory("unit"), _metrics, "unit-");
                Assert.False(Log.IsEnabled(LogEventLevel.Debug));
                Log.Information("upload mode line");
                Log.CloseAndFlush();
            }
            finally
            {
                // Trace.Listeners is process-wide, so the listener is removed even if a step above
                // throws. Otherwise it would stay in the listeners for later tests.
                Trace.Listeners.Remove(listener);
            }

            // In upload mode the given prefix comes before "fuel-", the file sits in
            // Fuel_TrimLogs, and Debug is off.
            var file = Assert.Single(Directory.GetFiles(Path.Combine(os.CurseLogDirectory, "Fuel_TrimLogs"), "unit-fuel-*.log"));
            Assert.Contains("Information] [] upload mode line", File.ReadAllText(file));
            Assert.Contains("[Info] [unit] upload mode line", trace.ToString());
            Assert.True(Directory.Exists(Path.Combine(os.AppDataPathFull, "Dumps")));
        }
    }
}
