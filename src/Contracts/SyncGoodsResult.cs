/*
 * The outcome of syncing the user's goods.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public class SyncGoodsResult
    {
    }
}
