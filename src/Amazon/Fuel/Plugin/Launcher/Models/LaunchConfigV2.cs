/*
 * The JSON forms of a launch settings file. SchemaVersionObject reads only the declared version;
 * LaunchConfigV2 reads version 2's Main and PostInstall commands, and Next() turns them into the
 * LaunchConfig the library works with.
 */
using System.Collections.Generic;
using Amazon.Fuel.Common.Data;
using Newtonsoft.Json;

namespace Amazon.Fuel.Plugin.Launcher.Models
{
    public class SchemaVersionObject
    {
        public string SchemaVersion { get; set; }

        public static SchemaVersionObject FromJson(string json)
        {
            return JsonConvert.DeserializeObject<SchemaVersionObject>(json);
        }
    }

    public class LaunchConfigV2 : SchemaVersionObject
    {
        public Executable Main { get; set; }
        public List<Executable> PostInstall { get; set; }

        /// <summary>
        /// Null when the JSON does not have version 2's shape.
        /// </summary>
        public new static LaunchConfigV2 FromJson(string json)
        {
            try
            {
                return JsonConvert.DeserializeObject<LaunchConfigV2>(json);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public LaunchConfig Next()
        {
            return new LaunchConfig { Main = Main, PostInstall = PostInstall ?? new List<Executable>() };
        }
    }
}
