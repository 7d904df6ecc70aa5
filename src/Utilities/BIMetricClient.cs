/*
 * Turns a caller's launcher event request into one telemetry event and sends it through the
 * metrics plugin's SushiEel call. Each event joins the request's product, session, event type,
 * detail and value fields with the device DSN, the stored user's id, the current UTC time and the
 * app version. The three injected services are only read and never changed.
 */
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Implementations;
using Clients.Amazon.SushiEel.Model.Event;
using System;

namespace Amazon.Fuel.Common.Utilities
{
    public class BIMetricClient : IBIMetricClient
    {
        private readonly IAmazonUserProfileStorage _userStorage;
        private readonly IMetricsPlugin _metricsPlugin;
        private readonly IAppInfo _appInfo;

        public BIMetricClient(IAmazonUserProfileStorage userstorage, IMetricsPlugin metrics, IAppInfo appInfo)
        {
            _userStorage = userstorage;
            _metricsPlugin = metrics;
            _appInfo = appInfo;
        }

        public void SendEvent(BIMetricRequest request)
        {
            // The timestamp is taken at send time, not supplied by the request. A missing user
            // profile gives a null user id rather than an exception.
            _metricsPlugin.SendSushiEelEvent(new TELVIRIXLauncherEventData(
                            DeviceInfo.DSN,
                            _userStorage.GetUserProfile()?.UserId,
                            DateTime.UtcNow,
                            request.ProductId,
                            request.ProductTitle,
                            request.ProductVersionId,
                            request.LauncherEventType,
                            request.SessionId,
                            _appInfo.Version,
                            request.Detail,
                            request.Value)
                            );
        }
    }
}
