/*
 * Identifies the running application and device to the services it reports to.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface IAppInfo
    {
        string HttpUserAgentName { get; }
        string DeviceSerialId { get; }
        string DeviceTypeId { get; }
        string Version { get; }
    }
}
