/*
 * Stores a local user per directed id and removes stored user data. It also defines shortcut
 * locations with fixed explicit values, so their numbers stay stable.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface ITwitchUserStoragePlugin
    {
        LocalTwitchUser GetUser(string directedId);
        void SetUser(string directedId, LocalTwitchUser user);
        void Remove();
    }

    public enum ShortcutLocation
    {
        ShortcutFolder = 0,
        Desktop = 1,
        Temp = 2,
        AmazonGames = 3
    }
}
