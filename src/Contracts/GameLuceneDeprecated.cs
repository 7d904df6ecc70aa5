/*
 * Holds one game's identity and display data as readonly fields. Equality comes from the
 * MemberwiseEquatable base, and the type is marked obsolete so that any use draws a compiler
 * warning.
 */
using System;
using Equ;

namespace Amazon.Fuel.Common.Contracts
{
    [Obsolete("Lucene will be removed")]
    public class GameLuceneDeprecated : MemberwiseEquatable<GameLuceneDeprecated>
    {
        public readonly string Title;
        public readonly ProductIdLuceneDeprecated ProductId;
        public readonly string ProductSku;
        public readonly string EntitlementId;
        public readonly string ProductIconUri;
        public readonly bool IsDeveloper;

        public GameLuceneDeprecated(string title, ProductIdLuceneDeprecated productId, string productSku, string entitlementId, string productIconUri, bool isDeveloper)
        {
            Title = title;
            ProductId = productId;
            ProductSku = productSku;
            EntitlementId = entitlementId;
            ProductIconUri = productIconUri;
            IsDeveloper = isDeveloper;
        }

        /// <summary>
        /// Joins all four identifiers, with ProductId rendered through its own ToString, so the
        /// values E, P, T and S give &lt;eid:E/pid:ProductId[P]/title:T/sku:S&gt;.
        /// </summary>
        public string ToFullId()
        {
            return $"<eid:{EntitlementId}/pid:{ProductId}/title:{Title}/sku:{ProductSku}>";
        }

        /// <summary>
        /// Returns only the title, so two games with the same title print the same way.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }
    }
}
