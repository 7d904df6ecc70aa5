/*
 * Checks whether a game's install under a library directory is valid.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface IInstalledGameValidator
    {
        bool IsGameInstallValid(string libraryDir, string gameId);
    }
}
