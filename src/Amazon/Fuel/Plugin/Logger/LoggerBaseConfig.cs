/*
 * Builds the process-wide Serilog logger and can rebuild it. The constructor fixes the level:
 * Debug in dev mode, Information otherwise. The level lives in a switch that every rebuild reuses.
 * Outside dev mode, events go to an uploading log sink that rolls hourly and to a crash report
 * sink, and a crash reporter worker watches the dump folder. In dev mode, folders get a
 * "_NoUpload" suffix and events go to a timestamped local file and the console. Both modes also
 * write to the Curse log category and read extra settings from the application config.
 */
using System.Net.Http;
using Amazon.Fuel.Common.Configuration;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Logging;
using Amazon.Fuel.Common.Logging.Sinks;
using Amazon.Fuel.Common.Logging.Uploaders;
using Amazon.Logging;
using Curse.Logging;
using Serilog;
using Serilog.Core;
using Serilog.Debugging;
using Serilog.Enrichers;
using System.IO;
using System;

namespace Amazon.Fuel.Plugin.Logger
{
    public class LoggerBaseConfig : ILoggerBaseConfig
    {
        private readonly IOSDriver _osDriver;
        /// <summary>
        /// Created once and reused by every rebuilt logger, so the minimum level survives
        /// FlushAndRecreateLogger.
        /// </summary>
        private LoggingLevelSwitch _levelSwitch;
        private CrashReporterWorker _crashReporterWorker;
        private readonly bool _devMode;
        private readonly string _loggerPrefix;
        private readonly IMetricsPlugin _metrics;
        private readonly LogCategory _curseLogger;

        public LoggerBaseConfig(IOSDriver osDriver, LogCategory curseLogger, IMetricsPlugin metrics, String loggerPrefix = "", bool devMode = false)
        {
            _osDriver = osDriver;
            _loggerPrefix = loggerPrefix;
            _devMode = devMode;
            if (_devMode)
            {
                // Serilog's internal errors, such as a sink failing to write, are then printed to
                // standard error.
                SelfLog.Enable(Console.Error);
            }
            _levelSwitch = new LoggingLevelSwitch(devMode ? Serilog.Events.LogEventLevel.Debug : Serilog.Events.LogEventLevel.Information);
            _curseLogger = curseLogger;
            _metrics = metrics;
            recreateLogger();
        }

        public void FlushAndRecreateLogger()
        {
            // Closing first flushes and disposes the current global logger, so buffered events are
            // written before the new sinks open the same directories.
            Serilog.Log.CloseAndFlush();
            recreateLogger();
        }

        private void recreateLogger()
        {
            var networkDetector = new ReallyOptimisticNetworkDetector();
            var uploader = new LogUploader(new HttpClient(), new AppInfo(), networkDetector, _metrics);
            IAmazonLogs amazonLogs = null;

            // In dev mode the folders become "Fuel_TrimLogs_NoUpload" and "Dumps_NoUpload", which
            // keeps dev output apart from the folders used for uploading.
            String noUploadFlag = _devMode ? "_NoUpload" : "";
            string logsDirPath = Path.Combine(_osDriver.CurseLogDirectory, "Fuel_TrimLogs" + noUploadFlag);
            string dumpsDir = Path.Combine(_osDriver.AppDataPathFull, "Dumps" + noUploadFlag);
            if (!Directory.Exists(logsDirPath))
            {
                Directory.CreateDirectory(logsDirPath);
            }
            if (!Directory.Exists(dumpsDir))
            {
                Directory.CreateDirectory(dumpsDir);
            }
            var loggerConfig = new LoggerConfiguration()
                .Enrich.With(new ThreadIdEnricher())
                .MinimumLevel.ControlledBy(_levelSwitch);

            // Write to the upload and crash report sinks, or locally in dev mode
            if (!_devMode)
            {
                // The registerSink callback stores the created sink in amazonLogs, and the file
                // rolls every 60 minutes.
                loggerConfig = loggerConfig
                    .WriteTo.AmazonLog(uploader, Path.Combine(logsDirPath, _loggerPrefix + "fuel.log"), registerSink: s => amazonLogs = s, rollSpan: TimeSpan.FromMinutes(60))
                    .WriteTo.CrashReport(dumpsDir);
            }
            else
            {
                loggerConfig = loggerConfig
                    .WriteTo.AmazonSink(logsDirPath, "fuel_dev_mode-")
                    .WriteTo.LiterateConsole();
            }

            loggerConfig = loggerConfig
                .WriteTo.CurseLog(_curseLogger)
                .ReadFrom.AppSettings();

            // amazonLogs is set only in the non-dev branch above, so this call runs only outside
            // dev mode, and it runs before CreateLogger.
            if(amazonLogs != null)
            {
                amazonLogs.SendLogsForProcessing();
            }

            // Replaces the static logger that all code writing through Serilog.Log uses from now
            // on.
            Log.Logger = loggerConfig.CreateLogger();
            if (!_devMode)
            {
                // Gets the same dumps folder the crash report sink writes to and the logger just
                // created; it is made only outside dev mode, and replaces the previous one.
                _crashReporterWorker?.Dispose();
                _crashReporterWorker = new CrashReporterWorker(new CrashReportUploader(new HttpClient(), new AppInfo(), new ReallyOptimisticNetworkDetector(), _metrics), dumpsDir, Log.Logger);
            }
        }
    }
}
