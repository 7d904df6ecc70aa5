/*
 * Describes commands run with elevation: a settable timeout in milliseconds, an awaitable Execute
 * and an Abort. The IPC form adds the response used when the command times out.
 */
using System.Threading.Tasks;
using Amazon.Fuel.Common.Messages;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IElevatedCommand<TResponse>
    {
        int TimeoutMS { get; set; }
        Task<TResponse> Execute();
        void Abort();
    }

    public interface IElevatedDeferredDeletionService
    {
        void MoveFlaggedPathsForDeferredDeletion();
    }

    public interface IElevatedIpcCommand<TResponse> : IElevatedCommand<TResponse>
    {
        TResponse TimeoutMessage { get; }
    }
}
