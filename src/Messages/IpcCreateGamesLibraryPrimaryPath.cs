/*
 * Controller IPC request, carrying only its sender, to create the primary games library path.
 */
namespace Amazon.Fuel.Common.Messages
{
    public class IpcCreateGamesLibraryPrimaryPath : ControllerIpcMessage
    {
        public IpcCreateGamesLibraryPrimaryPath(object sender) : base(sender)
        {
        }
    }
}
