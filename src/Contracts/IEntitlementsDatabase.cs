/*
 * Adds a whole-database sync that reports success on top of the local entitlement store's reads
 * and writes.
 */
using System.Threading.Tasks;

namespace Amazon.Fuel.Common.Contracts
{
	public interface IEntitlementsDatabase : ILocalEntitlementsDatabase
	{
		// SyncGoods resets the contents of the database. It should ONLY
		// be called by the twitch client, and not the web launcher.
		Task<bool> SyncGoods();
	}
}
