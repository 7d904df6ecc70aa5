namespace Amazon.Fuel.Common.Exceptions
{
    /// <summary>
    /// Indicates a Twitch authentication error that should log but be retried
    /// </summary>
    public class RetryableTwitchAuthException : InvalidTwitchAuthException
    {
        public RetryableTwitchAuthException() { }
    }
}
