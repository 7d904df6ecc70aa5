/*
 * Install-helper reply to an uninstaller registration request, carrying one result that the
 * constructor sets.
 */
namespace Amazon.Fuel.Common.Messages
{
    public class IpcRegisterUninstallerComplete : InstallHelperIpcMessage
    {
        /// <summary>
        /// Failures separate a missing config, a missing entitlement, missing install info and a
        /// failed registry registration; numbers follow declaration order.
        /// </summary>
        public enum EResult
        {
            Succeeded,
            Timeout,
            Failure_Unknown,
            Failure_UnknownException,
            Failure_NoConfigFound,
            Failure_NoEntitlement,
            Failure_NoInstallInfo,
            Failure_RegistryRegistrationFailed
        }

        public  EResult Result;
        
        public IpcRegisterUninstallerComplete(object sender, EResult result) : base(sender)
        {
            Result = result;
        }
    }
}
