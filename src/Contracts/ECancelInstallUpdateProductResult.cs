/*
 * The result of cancelling a product's install or update.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public enum ECancelInstallUpdateProductResult
    {
    }
}
