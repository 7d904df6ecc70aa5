/*
 * Holds the user's game library: cached game states, owned and installable games, per-product
 * lookups, and entitlement sync and clearing.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Clients.Amazon.SushiEel.Model.Event;
using Serilog;

namespace Amazon.Fuel.Common.Contracts
{
    public interface ILibraryPlugin
    {
        Dictionary<ProductId, GameStateInfo> CachedGameStates { get; }

        Task<bool> UpdateEntitledGamesList();

        void ClearEntitlementsDb();
        Game GetGame(ProductId productId);
        GameInstallInfo GetGameInstallInfo(ProductId productId);
        bool GameRegistered(ProductId productId);
        List<Game> OwnedGames { get; }
        List<Game> InstallableGames { get; }

        /// <summary>
        /// Defaults to ELibraryRefreshType.Full, the slowest mode, which assumes a connected,
        /// signed-in user. Pass a lighter mode when offline.
        /// </summary>
        Task<GameInstallInstancesRefreshed> TryRefreshGamesListAsync(ELibraryRefreshType refreshType = ELibraryRefreshType.Full, ProductId[] filter = null);
    }
}
