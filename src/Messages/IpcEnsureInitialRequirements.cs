/*
 * Controller IPC request, carrying only its sender, to ensure the initial requirements are met.
 */
namespace Amazon.Fuel.Common.Messages
{
    public class IpcEnsureInitialRequirements : ControllerIpcMessage
    {
        public IpcEnsureInitialRequirements(object sender) : base(sender)
        {
        }
    }
}
