/*
 * Supplies a Twitch access token that can be validated, returned as stored, or force-refreshed.
 */
namespace Amazon.Fuel.Common.Contracts
{

    public interface ITwitchTokenProvider
    {
        string GetAndValidateAccessToken();
        void ForceRefreshAccessToken(bool allowRefreshUserData = true);
        string GetAccessToken();
    }
}
