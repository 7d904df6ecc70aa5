/*
 * The library's example: a caller that sets up dev-mode logging, reads a game folder's fuel.json,
 * starts the install helper, asks it to install the game, prints the result and stops the helper.
 * The OS driver, process launcher and metrics below are the caller's own part; the rest is the
 * library. Logs and app data go to example-data beside this program.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using Amazon.Fuel.Common;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Exceptions;
using Amazon.Fuel.Common.Implementations;
using Amazon.Fuel.Common.IPC;
using Amazon.Fuel.Common.Messages;
using Amazon.Fuel.Common.Utilities;
using Amazon.Fuel.Plugin.Launcher.Models;
using Amazon.Fuel.Plugin.Logger;
using Clients.Amazon.SushiEel.Model;
using Curse.Logging;
using Serilog;

namespace Example
{
    /// <summary>
    /// Main returns a distinct code for each outcome: 0 when the install reply is Success, 1 for
    /// any other reply, 2 for bad usage, 3 for a missing or invalid fuel.json, and 4 when the
    /// helper does not start.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Exactly one argument is accepted, and it must name a folder that exists; anything
            // else prints the usage line and exits with 2.
            if (args.Length != 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: Example.exe <game folder holding fuel.json>");
                return 2;
            }
            // The trailing separator is trimmed so that Path.GetFileName can later take the
            // folder's own name as the product id: "C:\Games\MyGame\" becomes "C:\Games\MyGame",
            // giving "MyGame", where the untrimmed path would give an empty name.
            var gameFolder = Path.GetFullPath(args[0]).TrimEnd(Path.DirectorySeparatorChar);

            // The data root sits beside the program in example-data, and every path the driver
            // reports is built under it.
            var osDriver = new ExampleOSDriver(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example-data"));
            // The one metrics instance is handed to both the logger setup and the controller, so
            // all of their metrics end up in the same log.
            var metrics = new LogMetrics();
            // The object is built only for its constructor's effect and is not kept. It runs
            // before the try, so every later return, the error ones included, passes through the
            // finally that flushes the log.
            new LoggerBaseConfig(osDriver, new LogCategory("Example"), metrics, "", true);
            try
            {
                // A null config means no readable file and gives 3. A file that is read but
                // rejected throws InvalidLaunchConfigException instead, and the catch below also
                // maps that to 3.
                ILaunchConfigProvider launchConfigProvider = new JsonLaunchConfigProvider();
                var launchConfig = launchConfigProvider.GetLaunchConfig(gameFolder);
                if (launchConfig == null)
                {
                    Console.Error.WriteLine($"no readable fuel.json in {gameFolder}");
                    return 3;
                }
                // Main.Args may be null in the JSON, so an empty array stands in before the
                // arguments are joined into one command line.
                Console.WriteLine($"Main command: {launchConfig.Main.Command} {CLIUtilities.ArgsToCmdline(launchConfig.Main.Args ?? new string[0])}");

                // The hub wraps the process-wide TinyMessengerHub. It is given both to the
                // controller and to Start, so replies published by the session reach the wait
                // below.
                var hub = new MessengerHub();
                var controller = new InstallHelperIpcController(osDriver, new HelperAppPathResolver(), new ExampleProcessLauncher(), hub, metrics);
                // The session carries all connection state, and Stop and the send below both need
                // it. StatusAfterLaunch is the only check made on it before sending.
                var session = controller.Start(hub);
                if (session.StatusAfterLaunch != LaunchResult.EStatus.SUCCESS)
                {
                    Console.Error.WriteLine("the install helper did not start");
                    return 4;
                }

                // The product id is the game folder's last name, which depends on the trim done
                // when the path was read.
                var productId = new ProductId(Path.GetFileName(gameFolder));
                // This blocks Main until an IpcGameInstallUpdateComplete for this product arrives
                // or 30 seconds pass. Replies for other products are ignored by the filter.
                // GetAwaiter().GetResult() rethrows a failure as its own exception rather than
                // wrapped.
                var response = controller.SendAndWaitForNextAsync<IpcGameInstallUpdateComplete>(session,
                    new IpcGameInstallUpdateRequest(controller, productId, gameFolder, false, false), TimeSpan.FromSeconds(30),
                    m => m.AdgProductId == productId).GetAwaiter().GetResult();
                // Message is read with ?. because a timed-out or disconnected wait may leave it at
                // its default of null.
                Console.WriteLine($"Install result for {productId}: {response.Result} {response.Message?.Result}");
                // The helper is stopped before the exit code is chosen, and this happens only on
                // the path where it started.
                controller.Stop(session, true);
                // Only Success gives 0; Failure_Timeout and Failure_LostConnection both give 1.
                return response.Result == SendAndWaitResponse<IpcGameInstallUpdateComplete>.EResult.Success ? 0 : 1;
            }
            catch (InvalidLaunchConfigException e)
            {
                // JsonPath names the part of fuel.json that was rejected.
                Console.Error.WriteLine($"invalid launch config: {e.JsonPath}");
                return 3;
            }
            finally
            {
                // This flushes and closes Serilog's static logger so that queued events reach the
                // log files before the process exits. It runs on every exit path from the try.
                Log.CloseAndFlush();
                // The printed folder is example-data\Logs\Fuel_TrimLogs_NoUpload, taken from the
                // driver's CurseLogDirectory.
                Console.WriteLine("Dev logs: " + Path.Combine(osDriver.CurseLogDirectory, "Fuel_TrimLogs_NoUpload"));
            }
        }
    }

    /// <summary>Starts a program with its arguments quoted as one command line.</summary>
    public class ExampleProcessLauncher : IProcessLauncher
    {
        /// <summary>
        /// Only filePath and args shape the start. The remaining parameters, such as the working
        /// directory, wait, exit codes, environment, elevation and window options, do not change
        /// what happens.
        /// </summary>
        public LaunchResult LaunchProcess(string displayName, string workingDirectory, string filePath, string[] args,
            bool waitForExit, int[] successExitCodes, IDictionary<string, string> environmentVariables,
            ELaunchUAC launchUac, bool elevate, bool hideWindow)
        {
            // With UseShellExecute false the file is run directly, not through the shell, and it
            // inherits this process's working directory. If the file cannot be started,
            // Process.Start throws rather than the method returning FAILURE.
            var process = Process.Start(new ProcessStartInfo(filePath, CLIUtilities.ArgsToCmdline(args)) { UseShellExecute = false });
            Log.Information("Started {Name} as process {Id}", displayName, process.Id);
            // SUCCESS is reported as soon as the process exists, and the LaunchResult owns the
            // handle, releasing it on Dispose.
            return new LaunchResult { Process = process, Status = LaunchResult.EStatus.SUCCESS };
        }
    }

    /// <summary>Writes metrics to the log.</summary>
    public class LogMetrics : IMetricsPlugin
    {
        /// <summary>
        /// Pivot keys and values are dropped in every method here; only the source, name and value
        /// are logged.
        /// </summary>
        public void AddCounter(string source, string name, string pivotKey = null, string pivotValue = null) => Log.Debug("Metric {Source}/{Name} +1", source, name);
        public void AddDiscreteValue(string source, string name, int value, string pivotKey = null, string pivotValue = null) => Log.Debug("Metric {Source}/{Name} = {Value}", source, name, value);
        /// <summary>
        /// Availability and throttled values are logged at once like any discrete value, and the
        /// throttle interval is ignored.
        /// </summary>
        public void AddAvailabilityValue(string source, string name, int value, string pivotKey = null, string pivotValue = null, double throttleIntervalInSeconds = 300) => AddDiscreteValue(source, name, value);
        public void AddThrottledDiscreteValue(string source, string name, int value, double throttleIntervalInSeconds = 300) => AddDiscreteValue(source, name, value);
        public void AddTimerValue(string source, string name, double value) => Log.Debug("Metric {Source}/{Name} = {Value}", source, name, value);
        public void AddAppStartTimer(string source, string name, string pivotKey = null, string pivotValue = null) => AddCounter(source, name);
        /// <summary>
        /// Timers and scopes are not provided, so any caller that asks for one gets
        /// NotSupportedException.
        /// </summary>
        public IMetricsTimer StartTimer(string source, string name) => throw new NotSupportedException();
        public IMetricScope CreateScope(string source) => throw new NotSupportedException();
        public void SendSushiEelEvent(SushiEelEventData sushiEelEventData) => Log.Debug("Metric event {Event}", sushiEelEventData);
        /// <summary>
        /// Nothing is queued, so flushing and disposing have nothing to do.
        /// </summary>
        public void FlushQueue() { }
        public void Dispose() { }
    }

    /// <summary>Puts the logs and app data under one folder of the example's; dev mode is on.</summary>
    public class ExampleOSDriver : IOSDriver
    {
        /// <summary>
        /// This is the root folder that every supported path is built under.
        /// </summary>
        private readonly string _root;

        public ExampleOSDriver(string root)
        {
            _root = root;
        }

        public bool IsDevMode { get; set; } = true;
        /// <summary>
        /// The resulting layout is root\Logs for logs, root\AppData, and root\AppData\Fuel for app
        /// data.
        /// </summary>
        public string CurseLogDirectory => Path.Combine(_root, "Logs");
        public string EnvironmentApplicationData => Path.Combine(_root, "AppData");
        public string AppDataPathFull => Path.Combine(EnvironmentApplicationData, "Fuel");
        /// <summary>
        /// This is a plain settable property that starts as null; none of the paths above read it.
        /// </summary>
        public string ApplicationDataOverride { get; set; }

        /// <summary>
        /// Every member from here to the end throws NotSupportedException. Any library path that
        /// needs library roots, desktop or start-menu folders, system data or permission handling
        /// fails under this driver.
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
        public bool DirectoryHasAllUsersPermissions(string directory) => throw new NotSupportedException();
        public bool FileHasAllUsersPermissions(string file) => throw new NotSupportedException();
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
}
