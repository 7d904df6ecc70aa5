/*
 * Lists every outcome a product launch can report, from success through entitlement, install,
 * login, config and process-start failures. The specific values tell a caller which follow-up
 * applies. NeedsUpdate or NotInstalled lead toward an update or install, and
 * ProcessLaunchFailedRequiresElevation calls for a second launch request with elevation. Failed is
 * the catch-all when nothing more specific fits.
 */
namespace Amazon.Fuel.Common.Contracts
{
    /// <summary>
    /// Values are implicit and follow declaration order, with Succeeded as 0, so a default result
    /// reads as success. Any value stored or sent as a number changes if a member is inserted
    /// anywhere but the end.
    /// </summary>
    public enum ELaunchProductResult
    {
        /// <summary>
        /// Product successfully launched.
        /// </summary>
        Succeeded,

        /// <summary>
        /// Cancelled, the program was successfully halted by user request.
        /// </summary>
        Cancelled,

        /// <summary>
        /// Generic error, failed with no specific reason.
        /// </summary>
        Failed,

        /// <summary>
        /// The product cannot be launched until the installation or update completes.
        /// </summary>
        InstallationOrUpdateInProgress,

        /// <summary>
        /// Launching pre-existing files is not supported. An update is needed.
        /// </summary>
        NeedsUpdate,

        /// <summary>
        /// The current user is not entitled to play this product.
        /// </summary>
        NotEntitled,

        /// <summary>
        /// Game isn't installed, or the installation is corrupt.
        /// </summary>
        NotInstalled,

        /// <summary>
        /// User not logged into the Player Account service.
        /// </summary>
        NotLoggedIn,

        /// <summary>
        /// Download of the validation manifest failed.
        /// </summary>
        VersionManifestDownloadFailed,

        /// <summary>
        /// Config file is missing, it can't be found.
        /// </summary>
        ConfigFileMissing,

        /// <summary>
        /// Invalid data within the config file.
        /// </summary>
        InvalidConfigFile,

        /// <summary>
        /// Something has gone wrong while trying to start a process
        /// </summary>
        ProcessLaunchFailed,

        /// <summary>
        /// Only one product can be launched at a time
        /// </summary>
        ProcessLaunchFailedAnotherInProgress,

        /// <summary>
        /// Only one instance of each game process can be running at a time
        /// </summary>
        ProcessLaunchFailedAlreadyRunning,

        /// <summary>
        /// This error is used if the program tries to launch the wrong architecture build.
        /// </summary>
        ProcessLaunchFailedWrongArchitecture,

        /// <summary>
        /// This error is used if the original launch URL includes no tokens and the server times out on the subsequent re-launch code.
        /// We expect this to happen very rarely
        /// </summary>
        ProcessLaunchFailedTokenExchangeFailure,

        /// <summary>
        /// Could not find the executable
        /// </summary>
        ProcessLaunchFailedExecutableNotFound,

        /// <summary>
        /// ProcessLaunchFailedRequiresElevation comes right after this entry, so its numeric value
        /// is one higher and would shift if this entry were moved or removed.
        /// </summary>
        NetworkFailure,

        /// <summary>
        /// The process failed to launch because the process requires elevation. The Game Launcher should retry launching
        /// the same product with elevation requested using the ProductLaunchArg
        /// </summary>
        ProcessLaunchFailedRequiresElevation
    }
}
