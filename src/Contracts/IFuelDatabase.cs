/*
 * A readable and writable store of PersistentEntry records, named for the databases built on it.
 */
namespace Amazon.Fuel.Common.Contracts
{
	public interface IFuelDatabase<TEntry> : IReadableAndWritableDb<TEntry> where TEntry : PersistentEntry, new()
	{
	}
}
