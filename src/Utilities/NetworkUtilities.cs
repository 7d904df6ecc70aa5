using System;
using System.Net.NetworkInformation;

namespace Amazon.Fuel.Common.Utilities
{
    /// <summary>
    /// Checks for a usable network connection.
    /// </summary>
    public static class NetworkUtilities
    {
        public static bool IsNetworkAvailable()
        {
            // A minimum speed of 0 lets any interface speed pass.
            return IsNetworkAvailable(0);
        }

        public static bool IsNetworkAvailable(long minimumSpeed)
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
                return false;

            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                // An interface counts only if it is up, is not a loopback or tunnel interface,
                // runs at least minimumSpeed bits per second, has "virtual" nowhere in its name or
                // description (in any case), and is not the Microsoft Loopback Adapter.
                if (ni.OperationalStatus == OperationalStatus.Up
                    && (ni.NetworkInterfaceType != NetworkInterfaceType.Loopback && ni.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
                    && ni.Speed >= minimumSpeed
                    && ni.Description.IndexOf("virtual", StringComparison.OrdinalIgnoreCase) < 0
                    && ni.Name.IndexOf("virtual", StringComparison.OrdinalIgnoreCase) < 0
                    && ni.Description.Equals("Microsoft Loopback Adapter", StringComparison.OrdinalIgnoreCase) == false)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
