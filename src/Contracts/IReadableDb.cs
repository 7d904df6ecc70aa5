/*
 * Reads PersistentEntry records, all or one by id, and reports the store's path.
 */
using System.Collections.Generic;

namespace Amazon.Fuel.Common.Contracts
{
	public interface IReadableDb<TEntry> where TEntry : PersistentEntry, new()
	{
		List<TEntry> All { get; }
		TEntry TryFindById(string id);
		string DbPath { get; }
	}
}
