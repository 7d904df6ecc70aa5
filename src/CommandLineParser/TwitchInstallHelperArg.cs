/*
 * The install helper's command line: dev mode, where its app data lives, and the name of the pipe
 * it connects to. Args gives the arguments to start the helper with.
 */
using System.Collections.Generic;

namespace Amazon.Fuel.Common.CommandLineParser
{
    public class TwitchInstallHelperArg
    {
        public const string DevModeArg = "--dev-mode";
        public const string AppDataLocationOverrideArg = "--app-data-location-override";
        public const string IpcPipeNameArg = "--ipc-pipe-name";

        public bool DevMode { get; set; }
        public string AppDataLocationOverride { get; set; }
        public string IpcPipeName { get; set; }

        public string[] Args
        {
            get
            {
                var args = new List<string> { IpcPipeNameArg, IpcPipeName };
                if (!string.IsNullOrEmpty(AppDataLocationOverride))
                {
                    args.Add(AppDataLocationOverrideArg);
                    args.Add(AppDataLocationOverride);
                }
                if (DevMode)
                {
                    args.Add(DevModeArg);
                }
                return args.ToArray();
            }
        }
    }
}
