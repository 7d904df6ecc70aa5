/*
 * Values shared across the library: the scopes and types that name a crash report, and the UTF-8
 * encoding without a byte order mark that uploads are written in.
 */
using System.Text;

namespace Amazon.Fuel.Common
{
    public static class Constants
    {
        public enum CrashScope
        {
            Launcher,
            Helper
        }

        public enum CrashType
        {
            UnhandledException,
            ProcessLaunchFailed
        }

        public static readonly Encoding UTF8NoBOM = new UTF8Encoding(false);
    }
}
