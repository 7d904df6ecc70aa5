namespace Amazon.Fuel.Common.Exceptions
{
    /// <summary>
    /// Indicates a Twitch authentication error where we did try to use the refresh token and it failed
    /// </summary>
    public class RefreshTokenInvalidTwitchAuthException : InvalidTwitchAuthException
    {
        public RefreshTokenInvalidTwitchAuthException() { }
    }
}
