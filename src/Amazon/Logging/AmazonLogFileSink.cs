/*
 * Appends each formatted event to one file. When the next event would take the file past
 * fileSizeLimitBytes, nothing more is written and fileSizeLimitExceededCallBack runs, once. A null
 * encoding means UTF-8 without a byte order mark.
 */
using System;
using System.IO;
using System.Text;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting;

namespace Amazon.Logging
{
    public class AmazonLogFileSink : ILogEventSink, IDisposable
    {
        /// <summary>
        /// The lock serializes the length check and the write, so two Emit calls cannot interleave
        /// bytes or both pass the limit check together.
        /// </summary>
        private readonly object _syncRoot = new object();
        private readonly ITextFormatter _formatter;
        private readonly long _fileSizeLimitBytes;
        private readonly Encoding _encoding;
        private readonly Action _fileSizeLimitExceededCallBack;
        private readonly FileStream _file;
        private bool _limitReached;

        public AmazonLogFileSink(string path, ITextFormatter formatter, long fileSizeLimitBytes, Encoding encoding = null,
            Action fileSizeLimitExceededCallBack = null)
        {
            _formatter = formatter;
            _fileSizeLimitBytes = fileSizeLimitBytes;
            _encoding = encoding ?? Amazon.Fuel.Common.Constants.UTF8NoBOM;
            _fileSizeLimitExceededCallBack = fileSizeLimitExceededCallBack;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Append mode opens an existing file at its end, so _file.Length counts earlier runs'
            // content toward the limit. The sharing flags let others read, write or delete the
            // file while it is open.
            _file = new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete);
        }

        public void Emit(LogEvent logEvent)
        {
            // Formatting and encoding run outside the lock; only the file work is serialized.
            var text = new StringWriter();
            _formatter.Format(logEvent, text);
            var bytes = _encoding.GetBytes(text.ToString());

            lock (_syncRoot)
            {
                if (_limitReached)
                {
                    return;
                }
                // For example, with a limit of 1000 and a file of 990, a 20-byte event gives 1010
                // > 1000. It is dropped, the flag is set, and every later event returns early,
                // even a smaller one. An event that lands exactly on the limit is still written.
                if (_file.Length + bytes.Length > _fileSizeLimitBytes)
                {
                    _limitReached = true;
                    _fileSizeLimitExceededCallBack?.Invoke();
                    return;
                }
                _file.Write(bytes, 0, bytes.Length);
                // Flushing after each write puts every event on disk before Emit returns.
                _file.Flush();
            }
        }

        public void Dispose()
        {
            // Taking the lock makes Dispose wait for any write already in progress.
            lock (_syncRoot)
            {
                _file.Dispose();
            }
        }
    }
}
