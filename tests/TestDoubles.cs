/*
 * Test doubles and helpers shared by the tests: a self-deleting temp folder, a polling wait, a
 * metrics recorder, a scripted HTTP handler, an OS driver rooted in a given folder, a real process
 * launcher, a path resolver and an always-offline network detector. Parallel test runs are turned
 * off for the whole assembly. Members the tests do not need throw NotSupportedException, so any
 * unexpected call by the code under test fails the test instead of returning an invented value.
 * Tests read back what the doubles recorded through their public lists and queues.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.AccessControl;
using System.Threading;
using System.Threading.Tasks;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Utilities;
using Clients.Amazon.SushiEel.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Amazon.Fuel.Common.Tests
{
    /// <summary>A folder of its own under the temp folder, deleted on Dispose.</summary>
    public sealed class TempFolder : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, so each instance gets a new folder
        /// name.
        /// </summary>
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fuel-tests-" + Guid.NewGuid().ToString("N"));

        public TempFolder()
        {
            Directory.CreateDirectory(Path);
        }

        /// <summary>
        /// Returns the full path in every case. The file is written only when content is given, so
        /// passing null names a path without creating a file.
        /// </summary>
        public string File(string name, string content = null)
        {
            var path = System.IO.Path.Combine(Path, name);
            if (content != null)
            {
                System.IO.File.WriteAllText(path, content);
            }
            return path;
        }

        public void Dispose()
        {
            // Only IOException is swallowed. Any other exception from the delete still propagates.
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }

    public static class Wait
    {
        /// <summary>
        /// Polls every 20 ms and fails through Assert once timeoutMs has passed. A condition that
        /// is already true returns at once, without a check of the clock.
        /// </summary>
        public static void Until(Func<bool> condition, int timeoutMs = 10000)
        {
            var sw = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(sw.ElapsedMilliseconds < timeoutMs, "condition not met in time");
                Thread.Sleep(20);
            }
        }
    }

    public class TestMetrics : IMetricsPlugin
    {
        /// <summary>
        /// Each counter is recorded as "source/name". Pivot keys and values are dropped.
        /// </summary>
        public ConcurrentQueue<string> Counters { get; } = new ConcurrentQueue<string>();
        public ConcurrentQueue<string> DiscreteValues { get; } = new ConcurrentQueue<string>();
        /// <summary>
        /// Events are kept in the order they were sent.
        /// </summary>
        public List<SushiEelEventData> Events { get; } = new List<SushiEelEventData>();

        public void AddCounter(string source, string name, string pivotKey = null, string pivotValue = null) => Counters.Enqueue(source + "/" + name);
        /// <summary>
        /// Recorded as "source/name=value". For example, source "A", name "B" and value 3 give
        /// "A/B=3".
        /// </summary>
        public void AddDiscreteValue(string source, string name, int value, string pivotKey = null, string pivotValue = null) => DiscreteValues.Enqueue(source + "/" + name + "=" + value);
        public void SendSushiEelEvent(SushiEelEventData sushiEelEventData) => Events.Add(sushiEelEventData);
        /// <summary>
        /// The returned timer does nothing, so no timings are recorded.
        /// </summary>
        public IMetricsTimer StartTimer(string source, string name) => new Timer();
        public void FlushQueue() { }
        public void AddAvailabilityValue(string source, string name, int value, string pivotKey = null, string pivotValue = null, double throttleIntervalInSeconds = 300) { }
        public void AddThrottledDiscreteValue(string source, string name, int value, double throttleIntervalInSeconds = 300) { }
        public void AddTimerValue(string source, string name, double value) { }
        public void AddAppStartTimer(string source, string name, string pivotKey = null, string pivotValue = null) { }
        /// <summary>
        /// No test is expected to create a scope, so this call fails.
        /// </summary>
        public IMetricScope CreateScope(string source) => throw new NotSupportedException();
        public void Dispose() { }

        private class Timer : IMetricsTimer
        {
            public void Stop() { }
            public void Dispose() { }
        }
    }

    /// <summary>Answers every request with the next status in its list (the last one repeats), or throws.</summary>
    public class AnsweringHandler : HttpMessageHandler
    {
        /// <summary>
        /// The scripted status codes, used in the order given.
        /// </summary>
        private readonly Queue<HttpStatusCode> _statuses;
        public List<HttpRequestMessage> Requests { get; } = new List<HttpRequestMessage>();
        public List<string> Bodies { get; } = new List<string>();
        public bool Throw { get; set; }

        public AnsweringHandler(params HttpStatusCode[] statuses)
        {
            _statuses = new Queue<HttpStatusCode>(statuses);
        }

        protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            // The body is read as text before the response is built, so tests can inspect it
            // afterwards.
            var body = request.Content == null ? null : await request.Content.ReadAsStringAsync();
            // One lock covers both lists, so Bodies[i] always belongs to Requests[i].
            lock (Requests)
            {
                Bodies.Add(body);
                Requests.Add(request);
            }
            // The request is recorded before the throw, so failed attempts are still counted.
            if (Throw)
            {
                throw new HttpRequestException("no route");
            }
            // A status is dequeued only while more than one remains, so the last one repeats. For
            // example, (500, 200) answers 500 and then 200 every time after. With no statuses
            // given, Peek throws InvalidOperationException.
            return new HttpResponseMessage(_statuses.Count > 1 ? _statuses.Dequeue() : _statuses.Peek());
        }
    }

    public class TestOSDriver : IOSDriver
    {
        /// <summary>
        /// The folder under which the driver builds every path it supports.
        /// </summary>
        private readonly string _root;

        public TestOSDriver(string root, bool devMode = false)
        {
            _root = root;
            IsDevMode = devMode;
        }

        public bool IsDevMode { get; set; }
        /// <summary>
        /// Logs and the app data folders all sit under the root. The Fuel data path is
        /// AppData/Fuel.
        /// </summary>
        public string CurseLogDirectory => Path.Combine(_root, "Logs");
        public string AppDataPathFull => Path.Combine(_root, "AppData", "Fuel");
        public string EnvironmentApplicationData => Path.Combine(_root, "AppData");
        /// <summary>
        /// Permission checks on files and directories always pass.
        /// </summary>
        public bool FileHasAllUsersPermissions(string file) => true;
        public bool DirectoryHasAllUsersPermissions(string directory) => true;

        public string ApplicationDataOverride { get; set; }
        /// <summary>
        /// None of the members below are supported, and each one throws.
        /// </summary>
        public string[] AllLibraryRoots => throw new NotSupportedException();
        public string PrimaryLibraryRoot => throw new NotSupportedException();
        public string UserDesktopPath => throw new NotSupportedException();
        public string CommonDesktopPath => throw new NotSupportedException();
        public string CommonStartMenuPath => throw new NotSupportedException();
        public string UserStartMenuPath => throw new NotSupportedException();
        public string EnvironmentCommonApplicationData => throw new NotSupportedException();
        public string SystemDataPathBase => throw new NotSupportedException();
        public string SystemDataPathFull => throw new NotSupportedException();
        public string GameDataPath => throw new NotSupportedException();
        public string CommonGameRemoverPath => throw new NotSupportedException();
        public void WipeData() => throw new NotSupportedException();
        public bool TryDeleteProtected(string path, bool recurse) => throw new NotSupportedException();
        public string GetSecondaryLibraryRoot(string pathRoot) => throw new NotSupportedException();
        public IEnumerable<FileSystemAccessRule> GetAllUsersProtectionAccessRules(bool isDirectory) => throw new NotSupportedException();
        public IEnumerable<FileSystemAccessRule> GetElevatedProtectionAccessRules(bool isDirectory) => throw new NotSupportedException();
        public bool DirectoryHasPermissions(string directory, IEnumerable<FileSystemAccessRule> directoryPermissions) => throw new NotSupportedException();
        public bool FileHasPermissions(string file, IEnumerable<FileSystemAccessRule> filePermissions) => throw new NotSupportedException();
        public void SetPermissionsOnDirectory(string directory, IEnumerable<FileSystemAccessRule> inputDirectoryPermissions, bool overwriteOldPermissions, bool protectPermissionsFromInheritance = true) => throw new NotSupportedException();
        public void SetPermissionsOnFile(string filePath, IEnumerable<FileSystemAccessRule> inputDirectoryPermissions, bool overwriteOldPermissions, bool protectPermissionsFromInheritance = true) => throw new NotSupportedException();
        public void CreateDirectoryWithPermissions(string directory, IEnumerable<FileSystemAccessRule> directoryPermissions, bool overwriteOldPermissions, bool protectPermissionsFromInheritance = true) => throw new NotSupportedException();
        public void InheritParentPermissionsOnDirectory(string directory) => throw new NotSupportedException();
        public bool HasPermissions(string path, FileSystemRights rights) => throw new NotSupportedException();
        public string DescribePermissions(string path) => throw new NotSupportedException();
    }

    /// <summary>Starts the program it is asked for, as the launcher would; or reports a failed launch.</summary>
    public class TestProcessLauncher : IProcessLauncher
    {
        public bool Fail { get; set; }
        public ConcurrentQueue<Process> Started { get; } = new ConcurrentQueue<Process>();

        public LaunchResult LaunchProcess(string displayName, string workingDirectory, string filePath, string[] args,
            bool waitForExit, int[] successExitCodes, IDictionary<string, string> environmentVariables,
            ELaunchUAC launchUac, bool elevate, bool hideWindow)
        {
            // A failed launch is reported without starting any process.
            if (Fail)
            {
                return new LaunchResult { Status = LaunchResult.EStatus.FAILURE };
            }
            // The test keeps the started process to wait on; the controller gets (and disposes) its own handle
            var process = Process.Start(new ProcessStartInfo(filePath, CLIUtilities.ArgsToCmdline(args)) { UseShellExecute = false });
            Started.Enqueue(process);
            // A second Process object is opened for the same id and handed to the caller.
            return new LaunchResult { Process = Process.GetProcessById(process.Id), Status = LaunchResult.EStatus.SUCCESS };
        }
    }

    /// <summary>Points at the helper stand-in the build places beside the tests.</summary>
    public class TestPathResolver : IAppPathResolver
    {
        /// <summary>
        /// Uses the folder of the test assembly, not that of the entry assembly.
        /// </summary>
        public string RunningProcessBasePath => Path.GetDirectoryName(typeof(TestPathResolver).Assembly.Location);
        /// <summary>
        /// The helper executable is expected in the same folder as the tests.
        /// </summary>
        public string GameInstallHelperPath => Path.Combine(RunningProcessBasePath, "Amazon Game Install Helper.exe");
        public string GameRemoverSourcePath => throw new NotSupportedException();
        public string SdkLocation => throw new NotSupportedException();
    }
}

namespace Amazon.Fuel.Common.Tests
{
    using System.ComponentModel;
    using Ext.Auth.Map;

    /// <summary>
    /// Always reports offline: the property and the check are both false whatever force is, and
    /// PropertyChanged is never raised.
    /// </summary>
    public class OfflineDetector : INetworkDetector
    {
        public bool IsAvailable => false;
        public event PropertyChangedEventHandler PropertyChanged;
        public Task<bool> CheckAvailabilityAsync(bool force = false) => Task.FromResult(false);
        public IDisposable Subscribe(IObserver<NetworkAvailabilityEventArgs> observer) => throw new NotSupportedException();
        public IObservable<NetworkAvailabilityEventArgs> WaitUntilNetworkIsAvailable() => throw new NotSupportedException();
        public IObservable<NetworkAvailabilityEventArgs> WaitUntilNetworkIsAvailable(int timeoutMilliseconds) => throw new NotSupportedException();
        public IObservable<NetworkAvailabilityEventArgs> WaitUntilNetworkIsAvailable(TimeSpan timeout) => throw new NotSupportedException();
        public void Dispose() { }
    }
}
