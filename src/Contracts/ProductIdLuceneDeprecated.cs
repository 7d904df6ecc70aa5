/*
 * Obsolete immutable wrapper for a product id string, compared by its members and printed as
 * ProductId[id].
 */
using System;
using Equ;

namespace Amazon.Fuel.Common.Contracts
{
    [Obsolete("Lucene will be removed")]
    public class ProductIdLuceneDeprecated : MemberwiseEquatable<ProductIdLuceneDeprecated>
    {
        public ProductIdLuceneDeprecated(string id)
        {
            Id = id;
        }

        public string Id { get; }

        /// <summary>
        /// GameLuceneDeprecated.ToFullId embeds this text after pid:.
        /// </summary>
        public override string ToString()
        {
            return $"ProductId[{Id}]";
        }
    }
}
