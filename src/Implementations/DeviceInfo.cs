/*
 * Identifies this machine: DSN is a hash of the machine's name, the same on every run.
 */
using System;

namespace Amazon.Fuel.Common.Implementations
{
    public static class DeviceInfo
    {
        public static string DSN { get; } = Environment.MachineName.ToHashString();
    }
}
