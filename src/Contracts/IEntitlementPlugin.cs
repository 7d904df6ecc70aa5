/*
 * Fetches product data from the manifest service: a manifest with its version, the install
 * requirements for an entitlement, and a batch lookup that maps each queried product id to its
 * current version id.
 */
namespace Amazon.Fuel.Common.Contracts
{
    using System.Collections.Generic;
    using System.Threading;
    using Tv.Twitch.Fuel.Sds;
    using System.Threading.Tasks;

    public interface IEntitlementPlugin
    {
        Task<ManifestWithVersion> DownloadManifestAsync(string entitlementId, ProductId adgProductId, CancellationToken cancelToken = new CancellationToken());
        /// <summary>
        /// Both calls need the entitlement id and the product id together. An omitted cancelToken
        /// is an empty token that never cancels.
        /// </summary>
        Task<InstallationRequirements> GetInstallationRequirements(string entitlementId, ProductId adgProductId, CancellationToken cancelToken = new CancellationToken());

        /// <summary>
        /// Use the SDS Manifest service to suc the current version for each title ID.
        /// </summary>
        /// <param name="adgProductIds">queried title IDs</param>
        /// <returns>Dictionary. Keys: queried title IDs, Values: current version IDs</returns>
        Task<IDictionary<string, string>> CurrentVersionIdsForAdgProductIds(IList<string> adgProductIds);
    }
}
