/*
 * Sends collected logs off for processing and reports success.
 */
using System.Threading.Tasks;

namespace Amazon.Fuel.Common.Logging.Sinks
{
    public interface IAmazonLogs
    {
        Task<bool> SendLogsForProcessing();
    }
}
