/*
 * The cached state of a game in the library.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public class GameStateInfo
    {
    }
}
