/*
 * Loads a LaunchConfig from an install folder, reading fuel.json by default.
 */
using Amazon.Fuel.Common.Data;

namespace Amazon.Fuel.Common.Contracts
{
    public interface ILaunchConfigProvider
    {
        LaunchConfig GetLaunchConfig(string installFolder, string filename = "fuel.json");
    }
}
