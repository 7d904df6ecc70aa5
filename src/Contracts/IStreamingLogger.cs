/*
 * Adds a streaming sink to the Serilog sink configuration passed in.
 */
using Serilog.Configuration;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IStreamingLogger
    {
        void Config(LoggerSinkConfiguration configuration);
    }
}
