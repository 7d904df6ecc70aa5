/*
 * Runs an IPC elevated command through the base runner's timeout handling. On timeout it returns
 * the command's TimeoutMessage instead of default(TResponse).
 */
using Amazon.Fuel.Common.Contracts;

namespace Amazon.Fuel.Common.Utilities
{
    public class ElevatedIpcCommandRunner<TResponse> : ElevatedCommandRunner<TResponse>
    {
        public static TResponse ExecuteIpc(IElevatedIpcCommand<TResponse> cmd)
        {
            bool wasTimeout = false;
            TResponse response = Execute(cmd, out wasTimeout);

            if (wasTimeout)
            {
                response = cmd.TimeoutMessage;
            }

            return response;
        }
    }
}
