/*
 * The outcome of refreshing the library's list of games.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public class GameInstallInstancesRefreshed
    {
    }
}
