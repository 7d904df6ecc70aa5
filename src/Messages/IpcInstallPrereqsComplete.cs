/*
 * Install-helper reply to a prerequisite install request, carrying one result that the constructor
 * sets.
 */
namespace Amazon.Fuel.Common.Messages
{
    public class IpcInstallPrereqsComplete : InstallHelperIpcMessage
    {
        /// <summary>
        /// Failures are split into missing or invalid config, missing manifest, failed manifest
        /// signature, corrupt file and failed install; numbers follow declaration order.
        /// </summary>
        public enum EResult
        {
            Succeeded,
            Cancelled,
            Timeout,
            Failure_Unknown,
            Failure_FailedToInstall,
            Failure_MissingConfigFile,
            Failure_InvalidConfigFile,
            Failure_MissingManifest,
            Failure_ManifestSignatureFailed,
            Failure_FileCorrupt
        }

        public EResult Result;

        public IpcInstallPrereqsComplete(object sender, EResult result) : base(sender)
        {
            Result = result;
        }
    }
}
