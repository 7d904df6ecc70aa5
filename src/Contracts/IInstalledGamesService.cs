/*
 * Splits installed-game records by privilege. The elevated side saves install info and clears
 * installed versions. The unelevated side reads records and metadata, checks running and
 * entitlement state, and runs up-to-date checks by product id or by install info.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IInstalledGamesElevated
    {
        void Save(GameInstallInfo info);
        void ClearInstalledVersion(ProductId pid);
    }

    public interface IInstalledGamesNotElevated
    {
        GameInstallInfo Get(ProductId productId);
        GameInstallMetadataInfo GetOrCreateMetadata(ProductId productId);
        bool IsInstalled(ProductId productId);
        Task<ECheckUpToDateResult> CheckUpToDateByProductId(ProductId productId, ERetrieveVersionCondition retrieveCondition);
        Task<ECheckUpToDateResult> CheckUpToDateByInstallInfo(GameInstallInfo installInfo, ERetrieveVersionCondition retrieveCondition);
        List<GameInstallInfo> All { get; }

        bool IsRunning(ProductId productId);

        bool IsEntitledInDb(ProductId productId);
    }
}
