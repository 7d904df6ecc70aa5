namespace Amazon.Fuel.Common.Exceptions
{
    /// <summary>
    /// Indicates a Twitch authentication error where we did not use the refresh token and instead tried to use the access_token. But that failed
    /// </summary>
    public class AccessTokenInvalidTwitchAuthException : InvalidTwitchAuthException
    {
        public AccessTokenInvalidTwitchAuthException() { }
    }
}
