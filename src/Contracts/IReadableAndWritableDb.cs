/*
 * Adds writes to a readable store of PersistentEntry records: add-or-replace by id, removal, bulk
 * replacement and clearing.
 */
using System.Collections.Generic;

namespace Amazon.Fuel.Common.Contracts
{
	public interface IReadableAndWritableDb<TEntry> : IReadableDb<TEntry> where TEntry : PersistentEntry, new()
	{
		void RemoveAll();
        void RemoveManyById(IEnumerable<string> items);
        void AddOrReplaceById(TEntry entry);
		void Remove(TEntry entry);
		void RemoveById(string id);
        void ReplaceAll(IEnumerable<TEntry> entry);
    }
}
