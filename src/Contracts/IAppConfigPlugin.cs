/*
 * Supplies the lowest Serilog event level the application should log.
 */
using Serilog.Events;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IAppConfigPlugin
    {
        LogEventLevel GetMinLogLevel();
    }
}
