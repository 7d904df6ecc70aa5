/*
 * The fields of one BI launcher event that the caller supplies.
 */
using Clients.Amazon.SushiEel.Model.Event;

namespace Amazon.Fuel.Common.Contracts
{
    public class BIMetricRequest
    {
        public string ProductId { get; set; }
        public string ProductTitle { get; set; }
        public string ProductVersionId { get; set; }
        public AGSLauncherEventType LauncherEventType { get; set; }
        public string SessionId { get; set; }
        public string Detail { get; set; }
        public float Value { get; set; }
    }
}
