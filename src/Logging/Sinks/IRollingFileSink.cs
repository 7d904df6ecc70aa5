/*
 * An internal Serilog sink that can also process a given set of log files.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Serilog.Core;

namespace Amazon.Fuel.Common.Logging.Sinks
{
    internal interface IRollingFileSink : ILogEventSink
    {
        Task<bool> ProcessFilesAsync(IEnumerable<string> files);
    }
}
