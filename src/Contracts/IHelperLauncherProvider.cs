/*
 * Starts the helper app and exposes the InstallHelperSession it uses.
 */
using Amazon.Fuel.Common.IPC;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IHelperLauncherProvider
    {
        void LaunchHelperApp();
        InstallHelperSession InstallHelperSession { get; }
    }
}
