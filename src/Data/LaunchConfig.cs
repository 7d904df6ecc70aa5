/*
 * A game's launch settings: the command that starts it and the commands run after it installs.
 */
using System.Collections.Generic;

namespace Amazon.Fuel.Common.Data
{
    public class Executable
    {
        public string Command { get; set; }
        public string[] Args { get; set; }
    }

    public class LaunchConfig
    {
        public Executable Main { get; set; }
        public List<Executable> PostInstall { get; set; }
    }
}
