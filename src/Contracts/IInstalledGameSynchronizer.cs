/*
 * Removes invalid installed games and returns a list of strings.
 */
using System.Collections.Generic;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IInstalledGameSynchronizer
    {
        List<string> RemoveInvalidGames();
    }
}
