using System.Net.Http;
using Amazon.Fuel.Common.Contracts;
using Ext.Auth.Map;

namespace Amazon.Fuel.Common.Logging.Uploaders
{
	/// <summary>
	/// Uploads the process's log files as user logs.
	/// </summary>
	public class LogUploader : DetUploader
	{
		public LogUploader(HttpClient httpClient, IAppInfo appInfo, INetworkDetector detector, IMetricsPlugin metricsPlugin)
			: base(httpClient, appInfo, detector, ContentTypeUserLogs, metricsPlugin)
		{
		}
	}
}
