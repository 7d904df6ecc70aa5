/*
 * Chooses the privilege level a launched product runs with: the launcher's own level, or a reduced
 * one that applies however the launcher itself was started.
 */
namespace Amazon.Fuel.Common.Contracts
{
    /// <summary>
    /// RUN_WITH_CURRENT_PRIVS__THIS_ALLOWS_ELEVATION is 0, so a default or unset value keeps the
    /// launcher's privileges rather than removing them.
    /// </summary>
    public enum ELaunchUAC
    {
        /// <summary>
        /// This value will run the product with the same privilege as the game launcher, allowing the product to request elevation at any time. 
        /// Recommended for products that do not require unrestricted access to the file system.
        /// 
        /// Equivalent to AGMLaunchUACOriginalLevel
        /// </summary>
        RUN_WITH_CURRENT_PRIVS__THIS_ALLOWS_ELEVATION,

        /// <summary>
        /// This value will remove product permissions down to the lowest level required for it to run, 
        /// regardless of the privileges of the game launcher. 
        /// 
        /// NOTE: Any time this code is used, the product will not have automatic access to write to protected parts of 
        /// the file system. For example the desktop of a different user in a fast user switch configuration.
        ///
        /// Please only use this if there is a reason your game is failing and fails to ask for elevation when it needs it.
        /// 
        /// Equivalent to AGMLaunchUACAttended and equivalent to AGMLaunchUACUnattended
        /// </summary>
        FORCE_REMOVE_UAC
    }
}
