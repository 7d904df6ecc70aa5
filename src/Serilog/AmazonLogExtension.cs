/*
 * Adds two Serilog sink-configuration extensions that both wrap the output template in an
 * AmazonTextFormatter. AmazonSink attaches one AmazonLogFileSink to a file whose name is fixed
 * when the method is called: prefix, local timestamp, then ".log". AmazonLog builds an
 * AmazonLogSink that sends its output through a LogUploader. It passes that sink to a callback
 * before registering it, so the caller can keep a reference. LoggerBaseConfig uses that reference
 * to call SendLogsForProcessing.
 */
using System;
using System.Globalization;
using System.IO;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Amazon.Logging;
using Amazon.Fuel.Common.Logging.Sinks;
using Amazon.Fuel.Common.Logging.Uploaders;

namespace Serilog
{
    public static class AmazonLogExtension
    {
        /// <summary>
        /// Each line carries a millisecond timestamp with UTC offset, the level, the SourceContext
        /// property, the rendered message, then any exception text on the following line.
        /// </summary>
        private const string DefaultOutputTemplate =
            "[{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} {Level}] [{SourceContext}] {Message}{NewLine}{Exception}";

        /// <summary>
        /// The L suffix keeps the multiplication in long: 2 × 1024 × 1024 = 2,097,152 bytes.
        /// </summary>
        private const long DefaultFileSizeLimitBytes = 2L * 1024 * 1024;
        /// <summary>
        /// Used only by AmazonLog; AmazonSink has no retained-file limit parameter.
        /// </summary>
        private const Int32 DefaultRetainedFileCountLimit = 10;
        /// <summary>
        /// Uses only digits and hyphens, so it is valid in a file name, and millisecond precision
        /// keeps names distinct between calls.
        /// </summary>
        private const String DefaultDateFormat = "yyyy-MM-dd-HH-mm-ss-fff";

        /// <summary>
        /// Write log events to the specified folder.
        /// </summary>
        /// <param name="sinkConfiguration"></param>
        /// <param name="path">Path to the folder to write to.</param>
        /// <param name="prefix">The prefix to be added to the start of the file name to be written</param>
        /// <param name="dateFormat">The date format to be added to the end of the log name after the prefix.</param>
        /// <param name="outputTemplate">A message template describing the format used to write to the sink.
        /// the default is "[{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} {Level}] [{SourceContext}] {Message}{NewLine}{Exception}".</param>
        /// <param name="fileSizeLimitBytes">The log limit. Defaults to 2 MiB.</param>
        /// <param name="formatProvider">Supplies culture-specific formatting information, or null.</param>
        /// <param name="encoding">Character encoding used to write the text file.</param>
        /// <param name="fileSizeLimitExceededCallBack">Provides a callback to call if the log limit is reached</param>
        /// <returns>Configuration object allowing method chaining.</returns>
        public static LoggerConfiguration AmazonSink(
            this LoggerSinkConfiguration sinkConfiguration,
            string path,
            string prefix = "",
            String dateFormat = DefaultDateFormat,
            string outputTemplate = DefaultOutputTemplate,
            long fileSizeLimitBytes = DefaultFileSizeLimitBytes,
            IFormatProvider formatProvider = null,
            System.Text.Encoding encoding = null,
            Action fileSizeLimitExceededCallBack = null)
        {
            var textFormatter = new AmazonTextFormatter(outputTemplate, formatProvider);
            // Evaluated once when the sink is configured, in local time and invariant culture so
            // the digits don't depend on the user's locale; prefix "fuel_dev_mode-" gives
            // "fuel_dev_mode-" + yyyy-MM-dd-HH-mm-ss-fff + ".log" inside path.
            string fullFilePath = Path.Combine(path, prefix + DateTime.Now.ToString(dateFormat, CultureInfo.InvariantCulture) + ".log");
            // No minimum level is given to the sink, so it receives every event that passes the
            // logger's own minimum level.
            return sinkConfiguration.Sink(
                new AmazonLogFileSink(
                    fullFilePath,
                    textFormatter,
                    fileSizeLimitBytes,
                    encoding,
                    fileSizeLimitExceededCallBack));
        }

        /// <summary>
        /// Writes Log Events to a sink that uploads them through the given uploader.
        /// </summary>
        /// <param name="sinkConfiguration">The logger configuration object</param>
        /// <param name="logUploader">The uploader used to send the logs.</param>
        /// <param name="pathFormat">The path of the log file to write to.</param>
        /// <param name="restrictedToMinimumLevel">A member of the <see cref="LogEventLevel"/>.</param>
        /// <param name="outputTemplate">A message template describing the format used to write to the sink.
        /// the default is "[{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} {Level}] [{SourceContext}] {Message}{NewLine}{Exception}".</param>
        /// <param name="formatProvider">Supplies culture-specific formatting information, or null.</param>
        /// <param name="fileSizeLimitBytes">The maximum size, in bytes, to which any single log file will be allowed to grow.
        /// The default is 2 MiB.</param>
        /// <param name="retainedFileCountLimit">The number of log files to retain. The default is 10.</param>
        /// <param name="registerSink">Called with the new sink once it has been created.</param>
        /// <param name="rollSpan">The time span after which the log file is rolled, or null.</param>
        /// <returns>Configuration object allowing method chaining.</returns>
        public static LoggerConfiguration AmazonLog(
            this LoggerSinkConfiguration sinkConfiguration,
            LogUploader logUploader,
            string pathFormat,
            LogEventLevel restrictedToMinimumLevel = LogEventLevel.Verbose,
            string outputTemplate = DefaultOutputTemplate,
            IFormatProvider formatProvider = null,
            long fileSizeLimitBytes = DefaultFileSizeLimitBytes,
            Int32 retainedFileCountLimit = DefaultRetainedFileCountLimit,
            Action<AmazonLogSink> registerSink = null,
            TimeSpan? rollSpan = null
            )
        {
            if (registerSink == null)
            {
                // A no-op default lets registerSink be called below without a null check.
                registerSink = s => { };
            }

            var formatter = new AmazonTextFormatter(outputTemplate, formatProvider);
            var sink = new AmazonLogSink(pathFormat, logUploader, formatter, fileSizeLimitBytes, retainedFileCountLimit, null, rollSpan);
            // The callback runs before the sink is added to the configuration, so the caller holds
            // the sink before any logger is created from it.
            registerSink(sink);
            // With the default Verbose, this sink adds no filtering beyond the logger's own
            // minimum level.
            return sinkConfiguration.Sink(sink, restrictedToMinimumLevel);
        }
    }
}
