/*
 * Adds its crash logging sink to the Serilog WriteTo configuration passed in.
 */
using Serilog.Configuration;

namespace Amazon.Fuel.Common.Contracts
{
    public interface ICrashLogger
    {
        void Config(LoggerSinkConfiguration writeTo);
    }
}
