/*
 * Uploads one log file and reports whether the upload succeeded.
 */
using System.Threading.Tasks;

namespace Amazon.Fuel.Common.Logging.Uploaders
{
    public interface ILogUploader
    {
        Task<bool> Upload(string fileToUpload);
    }
}
