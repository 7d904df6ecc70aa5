/*
 * The outcome of downloading a product's files.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public class DownloadProductResult
    {
    }
}
