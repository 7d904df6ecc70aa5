/*
 * Holds string constants for flags read from a game's launch config.
 */
namespace Amazon.Fuel.Common.Data
{
    /// <summary>
    /// Because the value is const, it is compiled into the calling assemblies, so a changed string
    /// reaches callers only when they are rebuilt.
    /// </summary>
    public static class LaunchConfigFlags
    {
        /// <summary>
        /// This flag will trigger a kill of any uninstall suspended processes that this game
        /// started. It only applies to processes that had a match LaunchConfig and took the
        /// appropriate action. This should also kill logging and crash reporting subprocesses.
        /// </summary>
        public const string KillIfSuspended = "kill_if_suspended";
    }
}
