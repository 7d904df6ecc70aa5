/*
 * Syncs the user's goods either once or with retries, returning a SyncGoodsResult, and accepts an
 * optional cancellation token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Amazon.Fuel.Common.Contracts
{
	public interface IEntitlementService
	{
		Task<SyncGoodsResult> SyncGoods(CancellationToken cancellationToken = new CancellationToken());
        Task<SyncGoodsResult> SyncGoodsWithRetry(CancellationToken cancellationToken = new CancellationToken());
    }
}
