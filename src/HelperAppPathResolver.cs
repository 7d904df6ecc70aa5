/*
 * Resolves the install helper and remover executables directly beside the running executable, and
 * the SDK in a "Fuel\sdk" folder next to the process folder.
 */
using System.IO;
using Amazon.Fuel.Common.Contracts;

namespace Amazon.Fuel.Common
{
    /// <summary>
    /// Game Install Platform Helpers application path resolver
    /// </summary>
    public class HelperAppPathResolver : AppPathResolverBase, IAppPathResolver
    {
        /// <summary>
        /// Amazon Game Install Helper path
        /// </summary>
        public string GameInstallHelperPath
        {
            get
            {
                // This is the same file name as in ServicesAppPathResolver, but without the
                // Fuel\helpers subfolders.
                return Path.Combine(RunningProcessBasePath, "Amazon Game Install Helper.exe");
            }
        }

        /// <summary>
        /// Amazon Game Remover source path
        /// </summary>
        public string GameRemoverSourcePath
        {
            get
            {
                return Path.Combine(RunningProcessBasePath, "Amazon Game Remover.exe");
            }
        }

        /// <summary>
        /// Games SDK Location
        /// </summary>
        public string SdkLocation
        {
            // Path.Combine does not collapse "..", so for base <base> this returns
            // <base>\..\Fuel\sdk, which is the Fuel folder next to the process folder.
            get { return Path.Combine(RunningProcessBasePath, "..", "Fuel", "sdk"); }
        }
    }
}
