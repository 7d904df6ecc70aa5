/*
 * A game in the user's library.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public class Game
    {
    }
}
