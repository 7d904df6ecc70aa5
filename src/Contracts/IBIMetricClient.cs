/*
 * Sends a single BIMetricRequest as an event per call.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface IBIMetricClient
    {
        void SendEvent(BIMetricRequest request);
    }
}
