/*
 * Reads a stored manifest, or its file path, keyed by product id and version id.
 */
using System.Threading.Tasks;

namespace Amazon.Fuel.Common.Contracts
{
    using Tv.Twitch.Fuel.Sds;

    public interface IManifestStorageReader
    {
        Task<Manifest> Get(ProductId adgProdId, string versionId);
        string GetFilePath(ProductId adgProdId, string versionId);
    }
}
