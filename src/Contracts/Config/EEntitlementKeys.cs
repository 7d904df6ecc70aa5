/*
 * Names entitlement setting keys; ManifestRetrySeconds is the only one.
 */
namespace Amazon.Fuel.Common.Contracts.Config
{
    public enum EEntitlementKeys
    {
        ManifestRetrySeconds
    }
}
