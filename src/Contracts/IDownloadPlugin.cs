/*
 * Downloads a product's files into a folder as an awaitable task with retries, and for updates can
 * take the previous manifest.
 */
namespace Amazon.Fuel.Common.Contracts
{   
    using System.Threading;
    using System.Threading.Tasks;
    using Tv.Twitch.Fuel.Sds;

    public interface IDownloadPlugin
    {
        /// <summary>
        /// An omitted cancellationToken is an empty token that can never be cancelled.
        /// </summary>
        Task<DownloadProductResult> DownloadProductWithRetryASync(ProductId productId, string productTitle, string sessionId,
                                                                  string entitlementId, string folder, int[] retryWaitSec, bool isUpdate,
                                                                  Manifest previousManifest = null, CancellationToken cancellationToken = new CancellationToken());
    }
}
