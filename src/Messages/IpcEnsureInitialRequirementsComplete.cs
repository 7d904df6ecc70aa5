/*
 * Install-helper reply to the initial requirements request, carrying one result that the
 * constructor sets.
 */
namespace Amazon.Fuel.Common.Messages
{
    public class IpcEnsureInitialRequirementsComplete : InstallHelperIpcMessage
    {
        /// <summary>
        /// Numbers follow declaration order, with Succeeded as zero.
        /// </summary>
        public enum EResult
        {
            Succeeded,
            Timeout,
            Failure_NoAccess,
            Failure_UnknownException
        }

        public  EResult Result;

        public IpcEnsureInitialRequirementsComplete(object sender, EResult result) : base(sender)
        {
            Result = result;
        }
    }
}
