/*
 * Installs a product's prerequisite executables for an install directory, reporting overall
 * success. It can first filter out the prerequisites already installed.
 */
using System.Collections.Generic;
using System.Threading;

namespace Amazon.Fuel.Common.Contracts
{


    public interface IGamePrereqInstaller
    {
        bool TryInstallPrereqs(List<PrereqExecutableWithMetadata> prereqs, string installDirectory, CancellationToken cancelToken = new CancellationToken());
        List<PrereqExecutableWithMetadata> FilterAlreadyInstalledPrereqs(List<PrereqExecutableWithMetadata> prereqs, string installDirectory);
    }
}
