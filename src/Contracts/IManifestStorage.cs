/*
 * Declares storage of manifests keyed by a product id and a version id, with raw stream writes
 * that can be verified, reads, deletes and file path lookup.
 */
using System.IO;
using System.Threading.Tasks;
using Tv.Twitch.Fuel.Sds;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IManifestStorage
    {
        Task<bool> PutRaw(ProductId adgProdId, string versionId, Stream stream, bool verifyAfterStorage);
        bool Delete(ProductId adgProdId, string versionId);
        Task<Manifest> Get(ProductId adgProdId, string versionId);
        string GetFilePath(ProductId adgProdId, string versionId);
    }
}
