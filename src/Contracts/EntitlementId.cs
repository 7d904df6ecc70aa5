/*
 * Wraps an entitlement identifier as an immutable value that is compared by Id through
 * MemberwiseEquatable.
 */
using Equ;

namespace Amazon.Fuel.Common.Contracts
{
	public class EntitlementId: MemberwiseEquatable<EntitlementId>
	{
		public EntitlementId(string id)
		{
			Id = id;
		}
		public string Id { get; }

		public override string ToString()
		{
			return "EntitlementId[" + Id + "]";
		}
	}
}
