/*
 * Runs product installs and updates, lets callers cancel one install or all of them, and reports
 * which products are still being installed.
 */
namespace Amazon.Fuel.Common.Contracts
{
    using System.Threading;

    public interface IFuelGameInstallerService
    {
        /// <summary>
        /// cancellationToken is a nullable struct, so null here means no token was supplied, unlike
        /// the interfaces here that default to an empty token.
        /// </summary>
        EInstallUpdateProductResult InstallOrUpdateProduct(ProductId productId,
                                                           string          installLibraryDirectory,
                                                           bool            isUpdate,
                                                           bool            installDesktopShortcut,
                                                           CancellationToken? cancellationToken = null);

        void CancelAllInstallAndUpdates();

        ECancelInstallUpdateProductResult CancelInstallOrUpdateProduct(ProductId productId);

        bool IsInstallInProgress { get; }
        
        ProductId[] InstallsInProgress { get; }
    }
}
