/*
 * Checks for a self-update, or checks for one and installs it.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface ISelfUpdaterPlugin
    {
        // returns true if restart of application needed
        bool CheckForUpdate();
        void CheckForUpdateAndInstall();
    }
}
