/*
 * What installing an entitlement requires.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public class InstallationRequirements
    {
    }
}
