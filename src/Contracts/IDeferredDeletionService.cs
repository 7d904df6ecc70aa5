/*
 * Flags paths for later deletion, can unflag them, and runs the cleanup pass.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface IDeferredDeletionService
    {
        void RunCleanupTask();
        void FlagForDeferredDelete(string path);
        bool TryUnflagForDeferredDelete(string path);
        void DeleteAllPathsWithinDeleteMe();
    }
}
