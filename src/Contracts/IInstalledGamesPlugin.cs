/*
 * Declares access to installed-game records keyed by ProductId: save and fetch, install, running
 * and entitlement checks, clearing the installed version, and up-to-date checks.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IInstalledGamesPlugin
    {
        void Save(GameInstallInfo info);

        GameInstallInfo Get(ProductId productId);

        bool IsInstalled(ProductId productId);

        /// <summary>
        /// Both up-to-date checks return the same result type; one starts from a ProductId, the
        /// other from an install record already loaded.
        /// </summary>
        Task<ECheckUpToDateResult> CheckUpToDateByProductId(ProductId productId, ERetrieveVersionCondition retrieveCondition);

        Task<ECheckUpToDateResult> CheckUpToDateByInstallInfo(GameInstallInfo installInfo, ERetrieveVersionCondition retrieveCondition);

        List<GameInstallInfo> All { get; }

        bool IsRunning(ProductId productId);

        bool IsEntitledInDb(ProductId productId);

        void ClearInstalledVersion(ProductId pid);
    }
}
