/*
 * Defines the result codes returned by product install and update operations, and the bit flags
 * that choose which shell integrations an install creates. Members without explicit values are
 * numbered in declaration order, so inserting one renumbers every member after it.
 */
using System;

namespace Amazon.Fuel.Common.Contracts
{
    /// <summary>
    /// Each member is a separate bit, so values combine with |; for example CreateStartMenuShortcut
    /// | RegisterUninstaller is 1 + 4 = 5, which adds no desktop shortcut.
    /// </summary>
    [Flags]
    public enum EInstallGameFlags
    {
        None = 0,
        CreateStartMenuShortcut = 1,
        CreateDesktopShortcut = 2,
        RegisterUninstaller = 4,
        /// <summary>
        /// -1 has every bit set, so HasFlag on All is true for every member, including bits not yet
        /// named.
        /// </summary>
        All = -1
    }

    /// <summary>
    /// Succeeded is 0, so a default or never-assigned result reads as success.
    /// </summary>
    public enum EInstallUpdateProductResult
    {
        /// <summary>
        /// the product was successfully installed.
        /// </summary>
        Succeeded,

        /// <summary>
        /// failed, because a portal product id was not valid.
        /// </summary>
        InvalidProductId,

        /// <summary>
        /// cancelled, the program was successfully halted by user request.
        /// </summary>
        Cancelled,

        GenericFailure,

        GenericInstallOrUpdateProductException,

        GenericInstallOrUpdateProductWithSleepProtectException,

        GenericInstallOrUpdateGameCoreException,

        IpcFailure,

        Busy,

        NotEntitled,
        
        PostInstallFailure,

        /// <summary>
        /// Missing or corrupt metadata.json for a product
        /// </summary>
        ConfigLoadFailure,

        /// <summary>
        /// Attempt to create directory failed
        /// </summary>

        CreateDirFailure,

        InstallInfoNotFoundInDb,

        DownloadFailure,

        VersionManifestDownloadFailed,

        NotEnoughDiskSpace,

        AuthFailure,

        GenericUacHelperAppFailure,

        UacDenial,

        NetworkFailure,

        AlreadyRunning,

        LockedFiles,

        Timeout,

        /// <summary>
        /// Install failed because Launcher specified a versionId for an installUpdateManager over-ride
        /// prior to calling InstallOrUpdateProduct, when the version to install was ACTUALLY older than
        /// the version the IDB entitlements service reported as being currently active for the product.
        /// </summary>
        NewerVersionAvailable
    }
}
