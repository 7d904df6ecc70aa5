/*
 * Resolves the install helper and remover executables in a "Fuel\helpers" folder, and the SDK in
 * "Fuel\sdk", both beneath the running process's folder.
 */
using System.IO;
using Amazon.Fuel.Common.Contracts;

namespace Amazon.Fuel.Common
{
    /// <summary>
    /// Fuel Services application path resolver
    /// </summary>
    public class ServicesAppPathResolver : AppPathResolverBase, IAppPathResolver
    {
        /// <summary>
        /// Amazon Game Install Helper path
        /// </summary>
        public string GameInstallHelperPath
        {
            get
            {
                // For a process folder <base> this gives <base>\Fuel\helpers\Amazon Game Install
                // Helper.exe; the file's existence is not checked.
                return Path.Combine(RunningProcessBasePath, "Fuel", "helpers", "Amazon Game Install Helper.exe");
            }
        }

        /// <summary>
        /// Amazon Game Remover source path
        /// </summary>
        public string GameRemoverSourcePath
        {
            get
            {
                return Path.Combine(RunningProcessBasePath, "Fuel", "helpers", "Amazon Game Remover.exe");
            }
        }

        /// <summary>
        /// Games SDK Location
        /// </summary>
        public string SdkLocation
        {
            // Returns the folder path only; whether it exists is left to the caller.
            get { return Path.Combine(RunningProcessBasePath, "Fuel", "sdk"); }
        }
    }
}
