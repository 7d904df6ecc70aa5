/*
 * Obsolete mutable holder for a product icon URL, compared member by member.
 */
using System;
using Equ;

namespace Amazon.Fuel.Common.Contracts
{
    [Obsolete("Lucene will be removed")]
    public class ProductDetailsLuceneDeprecated : MemberwiseEquatable<ProductDetailsLuceneDeprecated>
    {
        public string ProductIconUrl { get; set; }
    }
}
