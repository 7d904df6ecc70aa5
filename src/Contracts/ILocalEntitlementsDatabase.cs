/*
 * Adds active entitlements and lookup by ProductId to a generic entry store.
 */
using System.Collections.Generic;

namespace Amazon.Fuel.Common.Contracts
{
	public interface ILocalEntitlementsDatabase : IReadableAndWritableDb<GameProductInfo>
	{
		List<GameProductInfo> ActiveEntitlements { get; }
		GameProductInfo Get(ProductId productId);
	}
}
