/*
 * Controls the lifetime of a separate install helper process and its message mailbox, and
 * exchanges typed messages with it. Start comes first and returns the InstallHelperSession that
 * every later call takes. After that, SendAndWaitForNextAsync may be called any number of times,
 * and Restart may be called to replace the process while keeping the mailbox. Stop ends the
 * session.
 */
using System;
using System.Threading.Tasks;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Messages;
using Amazon.Fuel.Common.IPC;
using System.Threading;


namespace Amazon.Fuel.Common.Contracts
{
    /// <summary>
    /// Start takes the messenger hub and a cancellation token. The send's timeout parameter
    /// defaults to new TimeSpan(), which equals TimeSpan.Zero and so means an unbounded wait. Pass
    /// a real timeout whenever a reply might never arrive. Responses must derive from
    /// InstallHelperIpcMessage, and a null filter accepts the next message of that type.
    /// </summary>
    public interface IInstallHelperIpcController
    {
        /// <summary>
        /// Start the install helper process and create a new IPC mailbox.
        /// </summary>
        /// <param name="hub"></param>
        /// <returns>If successful, the session to connect.</returns>
        InstallHelperSession Start(IMessengerHub hub, CancellationToken cancelToken);

        /// <summary>
        /// Stop the install helper process and destroy the mailbox.
        /// </summary>
        /// <param name="sendTerminationMessage">send a termination message before shutting down the helper.</param>
        void Stop(InstallHelperSession session, bool sendTerminationMessage);

        /// <summary>
        /// Restart the helper process. The mailbox will be kept intact.
        /// </summary>
        void Restart(InstallHelperSession session);

        /// <summary>
        ///     Send a message to the helper IPC process using a details object 
        ///     and asynchronously wait for a response of any message type or specific message type
        /// </summary>
        /// <typeparam name="THelperMessage">The expected message type to filter in the response</typeparam>
        /// <param name="sendMessage">The message to be serialized and sent</param>
        /// <param name="timeout">How long to wait for a sendMessage response. Default to TimeSpan.Zero for wait forever</param>
        /// <param name="messageFilterFunc">Optional argument to specify the filter on the next expected message in the stream</param>
        /// <returns name="SendAndWaitResponse{THelperMessage}">An aggregate object containing details of the activity along with the response</returns>
        Task<SendAndWaitResponse<THelperMessage>> SendAndWaitForNextAsync<THelperMessage>(InstallHelperSession session, ControllerIpcMessage sendMessage, TimeSpan timeout = new TimeSpan(), Func<THelperMessage, bool> messageFilterFunc = null)
            where THelperMessage : InstallHelperIpcMessage;
    }
}
