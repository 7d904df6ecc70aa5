/*
 * Wraps an entitlement id string in an immutable value that is compared member by member through
 * the MemberwiseEquatable base and prints as EntitlementId[id].
 */
using System;
using Equ;

namespace Amazon.Fuel.Common.Contracts
{
    [Obsolete("Lucene will be removed")]
    public class EntitlementIdLuceneDeprecated : MemberwiseEquatable<EntitlementIdLuceneDeprecated>
    {
        public EntitlementIdLuceneDeprecated(string id)
        {
            Id = id;
        }

        public string Id { get; }

        public override string ToString()
        {
            // A null Id prints as EntitlementId[] because string interpolation renders null as
            // empty.
            return $"EntitlementId[{Id}]";
        }
    }
}
