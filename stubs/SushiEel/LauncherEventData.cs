/*
 * Stand-in for the Clients.Amazon.SushiEel event model, which no registry here serves: a launcher
 * event keeps the values it is constructed with, readable back.
 */
using System;

namespace Clients.Amazon.SushiEel.Model
{
    public abstract class SushiEelEventData
    {
    }
}

namespace Clients.Amazon.SushiEel.Model.Event
{
    public enum AGSLauncherEventType
    {
        Install,
        Update,
        Launch
    }

    public class TELVIRIXLauncherEventData : SushiEelEventData
    {
        public TELVIRIXLauncherEventData(string deviceSerialNumber, string userId, DateTime timestampUtc, string productId,
            string productTitle, string productVersionId, AGSLauncherEventType launcherEventType, string sessionId,
            string appVersion, string detail, float value)
        {
            DeviceSerialNumber = deviceSerialNumber;
            UserId = userId;
            TimestampUtc = timestampUtc;
            ProductId = productId;
            ProductTitle = productTitle;
            ProductVersionId = productVersionId;
            LauncherEventType = launcherEventType;
            SessionId = sessionId;
            AppVersion = appVersion;
            Detail = detail;
            Value = value;
        }

        public string DeviceSerialNumber { get; }
        public string UserId { get; }
        public DateTime TimestampUtc { get; }
        public string ProductId { get; }
        public string ProductTitle { get; }
        public string ProductVersionId { get; }
        public AGSLauncherEventType LauncherEventType { get; }
        public string SessionId { get; }
        public string AppVersion { get; }
        public string Detail { get; }
        public float Value { get; }
    }
}
