/*
 * A product id string, compared by value through Equ's memberwise equality.
 */
using Equ;

namespace Amazon.Fuel.Common.Contracts
{
	public class ProductId: MemberwiseEquatable<ProductId>
	{
		public ProductId(string id)
		{
			Id = id;
		}
		public string Id { get; }

		public override string ToString()
		{
			return "ProductId[" + Id + "]";
		}
	}
}
