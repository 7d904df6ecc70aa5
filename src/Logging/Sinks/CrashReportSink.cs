using System.IO;
using Amazon.Fuel.Common.Logging.Events;
using Serilog.Core;
using Serilog.Events;

namespace Amazon.Fuel.Common.Logging.Sinks
{
	/// <summary>
	/// Stores each CrashReportEvent as one report file in the dump folder, named from its EventsHash;
	/// other events are ignored. The text is written under a temporary name first, so a report file
	/// is always whole when it appears.
	/// </summary>
	public class CrashReportSink : ILogEventSink
	{
		public const string ReportExtension = ".crash";

		private readonly string _path;

		public CrashReportSink(string path)
		{
			_path = path;
		}

		public void Emit(LogEvent logEvent)
		{
			var report = logEvent as CrashReportEvent;
			if (report == null)
			{
				return;
			}

			Directory.CreateDirectory(_path);
			var reportPath = Path.Combine(_path, report.EventsHash + ReportExtension);
			var tempPath = reportPath + ".tmp";
			File.WriteAllText(tempPath, report.RenderMessage(), Constants.UTF8NoBOM);
			if (File.Exists(reportPath))
			{
				// The same crash is already waiting for upload.
				File.Delete(tempPath);
				return;
			}
			File.Move(tempPath, reportPath);
		}
	}
}
