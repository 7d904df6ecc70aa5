/*
 * Describes the running application from its process and this library's assembly: the process
 * name, the library's version, a user agent made of the two, and this machine's device id.
 */
using System.Diagnostics;
using System.Reflection;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Implementations;

namespace Amazon.Fuel.Common.Configuration
{
    public class AppInfo : IAppInfo
    {
        private static readonly AssemblyName LibraryName = typeof(AppInfo).Assembly.GetName();

        public string SpectatorName => Process.GetCurrentProcess().ProcessName;
        public string Version => LibraryName.Version.ToString();
        public string HttpUserAgentName => SpectatorName + "/" + Version;
        public string DeviceSerialId => DeviceInfo.DSN;
        public string DeviceTypeId => LibraryName.Name;
    }
}
