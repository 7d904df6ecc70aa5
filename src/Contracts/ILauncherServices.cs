/*
 * Launches products, checks entitlement and running state, serves cached entitlements, and reports
 * launcher action events and finished processes.
 */
namespace Amazon.Fuel.Common.Contracts
{
    using System.Threading.Tasks;
    using Clients.Amazon.SushiEel.Model.Event;

    public interface ILauncherServices
    {
        /// <summary>
        /// updateCacheOnMiss defaults to true and updateCacheOnHit to false, so a plain call writes
        /// to the cache only on a miss.
        /// </summary>
        Task<GameProductInfo> TryGetCachedEntitlementAsync(ProductId pid, bool updateCacheOnMiss = true, bool updateCacheOnHit = false);
        Task<ELaunchProductResult> LaunchProduct(ProductId productId, string[] productArgs, bool ignoreAppCfgArgs, bool checkForUpdates, string developerDir = null);

        Game ValidateEntitlement(ProductId productId);
        bool IsRunning(ProductId productId);
        void OnProductProcessFinished(ProductId pid);
        void SendFuelLauncherActionEvent(ProductId adgProductId, string productTitle, string sdsVersionId, AGSLauncherEventType actionType, string transactionId, string faliureDetail = null, float value = 0.0f);
    }
}
