using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Amazon.Fuel.Common.Logging.Uploaders;
using Serilog.Events;
using Serilog.Formatting;

namespace Amazon.Fuel.Common.Logging.Sinks
{
	/// <summary>
	/// Writes formatted events to files named from pathFormat with the time each was started, so no
	/// two processes or rebuilt loggers share a file: "dir/fuel.log" gives "dir/fuel-&lt;time&gt;.log".
	/// A new file is started once rollSpan has passed or the next event would take the file past
	/// fileSizeLimitBytes, and the finished file goes to the LogUploader. At most
	/// retainedFileCountLimit of these files stay in the folder, the oldest deleted first.
	/// </summary>
	public class AmazonLogSink : IRollingFileSink, IAmazonLogs, IDisposable
	{
		private const string TimeStampFormat = "yyyy-MM-dd-HH-mm-ss-fff";

		private readonly object _syncRoot = new object();
		private readonly string _folder;
		private readonly string _baseName;
		private readonly string _extension;
		private readonly LogUploader _logUploader;
		private readonly ITextFormatter _formatter;
		private readonly long _fileSizeLimitBytes;
		private readonly int _retainedFileCountLimit;
		private readonly Encoding _encoding;
		private readonly TimeSpan? _rollSpan;
		private FileStream _file;
		private DateTime _fileStarted;
		private bool _disposed;

		public AmazonLogSink(string pathFormat, LogUploader logUploader, ITextFormatter formatter, long fileSizeLimitBytes,
			int retainedFileCountLimit, Encoding encoding = null, TimeSpan? rollSpan = null)
		{
			var fullPath = Path.GetFullPath(pathFormat);
			_folder = Path.GetDirectoryName(fullPath);
			_baseName = Path.GetFileNameWithoutExtension(fullPath);
			_extension = Path.GetExtension(fullPath);
			_logUploader = logUploader;
			_formatter = formatter;
			_fileSizeLimitBytes = fileSizeLimitBytes;
			_retainedFileCountLimit = retainedFileCountLimit;
			_encoding = encoding ?? Constants.UTF8NoBOM;
			_rollSpan = rollSpan;
		}

		private string FilePattern => _baseName + "-*" + _extension;

		public void Emit(LogEvent logEvent)
		{
			var text = new StringWriter();
			_formatter.Format(logEvent, text);
			var bytes = _encoding.GetBytes(text.ToString());

			lock (_syncRoot)
			{
				if (_disposed)
				{
					// A logger that was closed and flushed may still be held and written to
					return;
				}
				if (_file != null && (DateTime.Now - _fileStarted >= _rollSpan
					|| _file.Length > 0 && _file.Length + bytes.Length > _fileSizeLimitBytes))
				{
					var finishedFile = _file.Name;
					_file.Dispose();
					_file = null;
					Task.Run(() => ProcessFilesAsync(new[] { finishedFile }));
				}
				if (_file == null)
				{
					StartFile();
				}
				_file.Write(bytes, 0, bytes.Length);
				_file.Flush();
			}
		}

		private void StartFile()
		{
			Directory.CreateDirectory(_folder);
			// Each file's time is later than the last one's, so a name is never used twice, even
			// while an earlier file of the same millisecond is being uploaded
			var now = DateTime.Now;
			var started = now > _fileStarted ? now : _fileStarted.AddMilliseconds(1);
			while (_file == null)
			{
				var path = Path.Combine(_folder, _baseName + "-" + started.ToString(TimeStampFormat, CultureInfo.InvariantCulture) + _extension);
				try
				{
					_file = new FileStream(path, FileMode.CreateNew, FileAccess.Write, FileShare.Read);
				}
				catch (IOException) when (File.Exists(path))
				{
					// Another process started a file in the same millisecond
					started = started.AddMilliseconds(1);
				}
			}
			_fileStarted = started;

			var oldFiles = Directory.GetFiles(_folder, FilePattern).OrderByDescending(f => f, StringComparer.Ordinal).Skip(_retainedFileCountLimit);
			foreach (var oldFile in oldFiles)
			{
				try
				{
					File.Delete(oldFile);
				}
				catch (IOException)
				{
					// Being uploaded or otherwise in use; the next new file tries again.
				}
			}
		}

		/// <summary>
		/// Uploads the files of this sink's name in its folder, other than the one it is writing;
		/// true when all of them went.
		/// </summary>
		public Task<bool> SendLogsForProcessing()
		{
			string currentFile;
			lock (_syncRoot)
			{
				currentFile = _file?.Name;
			}
			var files = Directory.Exists(_folder) ? Directory.GetFiles(_folder, FilePattern) : new string[0];
			return ProcessFilesAsync(files.Where(f => !string.Equals(f, currentFile, StringComparison.OrdinalIgnoreCase)).ToList());
		}

		public async Task<bool> ProcessFilesAsync(IEnumerable<string> files)
		{
			var allUploaded = true;
			foreach (var file in files)
			{
				allUploaded &= await _logUploader.Upload(file);
			}
			return allUploaded;
		}

		public void Dispose()
		{
			lock (_syncRoot)
			{
				_disposed = true;
				_file?.Dispose();
				_file = null;
			}
		}
	}
}
