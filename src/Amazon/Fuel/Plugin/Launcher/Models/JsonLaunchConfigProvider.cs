/*
 * Reads a game's launch settings file from its install folder and returns null if the file cannot
 * be read. Otherwise it checks that the JSON declares schema version "2", parses it as
 * LaunchConfigV2 and returns the LaunchConfig produced by Next(). Any parse failure, a different
 * version or a null parse result throws InvalidLaunchConfigException.
 */
using System.IO;
using Amazon.Fuel.Common;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Data;
using Amazon.Fuel.Common.Exceptions;
using Amazon.Logging;
using System;
using Serilog;

namespace Amazon.Fuel.Plugin.Launcher.Models
{
    /// <summary>
    /// Loads a Launch Configuration from a provided Manifest file.
    /// </summary>
    public class JsonLaunchConfigProvider : ILaunchConfigProvider
    {
        /// <summary>
        /// Loads the Launch Configuration data by reading the provided Manifest file. Returns null if the configuratoin could not be loaded.
        /// </summary>
        /// <param name="installFolder">The location where the game is installed</param>
        /// <param name="file">The name of the manifest file being read</param>
        /// <returns><see cref="LaunchConfig"/> from the disk or null</returns>
        public LaunchConfig GetLaunchConfig(string installFolder, string file)
        {
            String json = null;
            var path = Path.Combine(installFolder, file);
            try
            {
                // FileShare.ReadWrite allows the read even while another process has the file open
                // for writing.
                using (var stream = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    json = stream.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                // Any read failure, such as a missing file or denied access, is logged and turned
                // into null; callers must treat null (unreadable) differently from the exception
                // (readable but invalid).
                Log.Error("[JSN] " + file + " could not be read for game: " + path + " " + e.Message);
                return null;
            }

            SchemaVersionObject schemaObj;
            try
            {
                schemaObj = SchemaVersionObject.FromJson(json);
            }
            catch (Exception e)
            {
                Log.Error($"[JSN] Json parsing error: {e}");
                throw new InvalidLaunchConfigException(path);
            }
            // This is an exact string comparison, so a value such as "2.0" is rejected.
            if (schemaObj.SchemaVersion != "2")
            {
                throw new InvalidLaunchConfigException(path);
            }

            // The same text is parsed a second time, now as the full version 2 structure, after
            // the first pass read only the version.
            var manifestData = LaunchConfigV2.FromJson(json);
            if (manifestData == null)
            {
                throw new InvalidLaunchConfigException(path);
            }
            return manifestData.Next();
        }
    }
}
