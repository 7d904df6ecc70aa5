/*
 * Controller IPC request to install the prerequisites for a given install directory, based on a
 * given manifest file.
 */
namespace Amazon.Fuel.Common.Messages
{
    public class IpcInstallPrereqs : ControllerIpcMessage
    {
        public string ManifestFile;
        public string InstallDir;

        public IpcInstallPrereqs(object sender, string manifestFile, string installDir) : base(sender)
        {
            ManifestFile = manifestFile;
            InstallDir = installDir;
        }
    }
}
