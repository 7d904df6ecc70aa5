/*
 * Installs one product from its install info and version id using the chosen EInstallGameFlags,
 * records a product version as installed, and tries to create the product's shortcuts.
 */
namespace Amazon.Fuel.Common.Contracts
{
    using System.Threading;

    public interface IGameInstaller
    {
        EInstallUpdateProductResult InstallGame(ProductId productId, GameInstallInfo installInfo, string productVersionId, EInstallGameFlags installFlags,
                                                CancellationToken cancelToken = new CancellationToken());

        void MarkAsInstalled(GameInstallInfo productId, string productVersionId);

        bool TryCreateShortcutsForProduct(ProductId productId, bool includeDesktop);
    }
}
