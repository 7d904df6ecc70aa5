/*
 * Stores a raw manifest stream under a product and version id, optionally verifying it, and
 * deletes stored manifests.
 */
using System.IO;
using System.Threading.Tasks;

namespace Amazon.Fuel.Common.Contracts
{
    using Tv.Twitch.Fuel.Sds;

    public interface IManifestStorageWriter 
    {
        Task<bool> PutRaw(ProductId adgProdId, string versionId, Stream stream, bool verifyAfterStorage);
        bool Delete(ProductId adgProdId, string versionId);
    }
}
