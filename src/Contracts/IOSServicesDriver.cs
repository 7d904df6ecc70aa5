/*
 * Prevents or allows system sleep, maps user names to Windows security identifiers, and reports
 * the current user.
 */
using System.Security.Principal;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IOSServicesDriver
    {
        void PreventSleep();
        void AllowSleep();

        SecurityIdentifier UseridForUsername(string username);
        string CurrentUser { get; }
    }
}
