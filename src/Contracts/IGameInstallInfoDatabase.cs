/*
 * Extends the GameInstallInfo database with its SQL file path and the entries awaiting cleanup.
 */
using System.Collections.Generic;
namespace Amazon.Fuel.Common.Contracts
{
    public interface IGameInstallInfoDatabase : IFuelDatabase<GameInstallInfo>
    {
        string GetSqlDbFile();

        List<GameInstallInfo> AwaitingCleanup { get; }
    }
}
