/*
 * Gives resolvers the folder that holds the process's entry executable; subclasses add fixed
 * relative parts to it.
 */
using System.IO;
using System.Reflection;
using Amazon.Fuel.Common.Contracts;

namespace Amazon.Fuel.Common
{
    /// <summary>
    /// Fuel Services application path resolver
    /// </summary>
    public abstract class AppPathResolverBase
    {
        /// <summary>
        /// Process running base path
        /// For Fuel Services: %programfiles%\Amazon Game Launcher
        /// For development: bin\debug
        /// </summary>
        public string RunningProcessBasePath
        {
            get
            {
                // Computed on every read as the parent directory of the entry assembly's file,
                // which is the folder containing the running executable.
                return Directory.GetParent(Assembly.GetEntryAssembly().Location).FullName;
            }
        }
    }
}
