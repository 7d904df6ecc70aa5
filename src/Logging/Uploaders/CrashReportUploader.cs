using System.Net.Http;
using Amazon.Fuel.Common.Contracts;
using Ext.Auth.Map;

namespace Amazon.Fuel.Common.Logging.Uploaders
{
	/// <summary>
	/// Uploads the crash reports that CrashReportSink stores.
	/// </summary>
	public class CrashReportUploader : DetUploader
	{
		public CrashReportUploader(HttpClient httpClient, IAppInfo appInfo, INetworkDetector detector, IMetricsPlugin metricsPlugin)
			: base(httpClient, appInfo, detector, ContentTypeCrashReport, metricsPlugin)
		{
		}
	}
}
