using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Amazon.Fuel.Common.Logging.Sinks;
using Amazon.Fuel.Common.Logging.Uploaders;
using Serilog;

namespace Amazon.Fuel.Common.Logging
{
	/// <summary>
	/// Uploads the crash reports in the dump folder: those already there when it starts and each
	/// one that appears later. A report whose upload fails stays in the folder and is not tried
	/// again until the next start.
	/// </summary>
	public class CrashReporterWorker : IDisposable
	{
		private const string ReportPattern = "*" + CrashReportSink.ReportExtension;

		private readonly CrashReportUploader _uploader;
		private readonly ILogger _logger;
		private readonly FileSystemWatcher _watcher;
		private readonly HashSet<string> _pendingOrFailed = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		public CrashReporterWorker(CrashReportUploader uploader, string dumpsDir, ILogger logger)
		{
			_uploader = uploader;
			_logger = logger;
			_watcher = new FileSystemWatcher(dumpsDir, ReportPattern);
			_watcher.Created += (sender, e) => Upload(e.FullPath);
			_watcher.Renamed += (sender, e) => Upload(e.FullPath);
			_watcher.EnableRaisingEvents = true;

			foreach (var report in Directory.GetFiles(dumpsDir, ReportPattern))
			{
				Upload(report);
			}
		}

		private void Upload(string report)
		{
			lock (_pendingOrFailed)
			{
				if (!_pendingOrFailed.Add(report))
				{
					return;
				}
			}

			Task.Run(async () =>
			{
				try
				{
					if (await _uploader.Upload(report))
					{
						lock (_pendingOrFailed)
						{
							_pendingOrFailed.Remove(report);
						}
						return;
					}
					_logger.Warning("Crash report {Report} was not uploaded", report);
				}
				catch (Exception e)
				{
					_logger.Error(e, "Crash report {Report} could not be uploaded", report);
				}
			});
		}

		public void Dispose()
		{
			_watcher.Dispose();
		}
	}
}
