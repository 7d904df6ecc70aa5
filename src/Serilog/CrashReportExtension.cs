/*
 * Adds a Serilog extension that sends every log event to a CrashReportSink created for the given
 * dump directory.
 */
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;

namespace Serilog
{
    /// <summary>
    /// Extension class for Serilog logging to crash reports.
    /// </summary>
    public static class CrashReportExtension
    {
        /// <summary>
        /// Configures the configuration such that log events are copied to the <see cref="CrashReport "/>.
        /// </summary>
        /// <param name="loggerConfiguration">The logger configuration object.</param>
        /// <param name="path">Supplies absolute path to dump files.</param>
        /// <returns>A configured logger.</returns>
        public static LoggerConfiguration CrashReport(
            this LoggerSinkConfiguration loggerConfiguration, string path)
        {
            // No minimum level is set here, so the sink gets every event that the logger itself
            // allows.
            return loggerConfiguration.Sink(
                new Amazon.Fuel.Common.Logging.Sinks.CrashReportSink(path));
        }
    }
}
