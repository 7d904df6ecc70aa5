/*
 * Base of every record kept in a local store: its id, the kind of record, and the store context
 * it belongs to.
 */
namespace Amazon.Fuel.Common.Contracts
{
	public abstract class PersistentEntry
	{
		public string Id { get; set; }
		public abstract string Type { get; }
		public abstract string StorageContext { get; }
	}
}
