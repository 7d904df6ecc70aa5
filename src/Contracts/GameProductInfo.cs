/*
 * An entitlement record kept in the local entitlements store.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public class GameProductInfo : PersistentEntry
    {
        public override string Type => "product";
        public override string StorageContext => "GameProductInfo";
    }
}
