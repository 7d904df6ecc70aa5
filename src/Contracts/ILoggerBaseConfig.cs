/*
 * Flushes the current logger and builds a new one in its place.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface ILoggerBaseConfig
    {
        void FlushAndRecreateLogger();
    }
}
