/*
 * Install-helper reply to the primary library path request, carrying one result that the
 * constructor sets.
 */
namespace Amazon.Fuel.Common.Messages
{
    public class IpcCreateGamesLibraryPrimaryPathComplete : InstallHelperIpcMessage
    {
        /// <summary>
        /// Values are numbered by declaration order from zero, so reordering them changes their
        /// numbers.
        /// </summary>
        public enum EResult
        {
            Succeeded,
            Timeout,
            Failure_Unknown,
            Failure_NoAccess,
            Failure_UnknownException
        }

        public EResult Result;

        public IpcCreateGamesLibraryPrimaryPathComplete(object sender, EResult result) : base(sender)
        {
            Result = result;
        }
    }
}
