/*
 * Launches with UAC from helper arguments and returns a LaunchResult.
 */
using Amazon.Fuel.Common.CommandLineParser;

namespace Amazon.Fuel.Common.Contracts
{
    public interface ILaunchAppArgsLauncher
    {
        LaunchResult LaunchUAC(TwitchInstallHelperArg args);
    }
}
