namespace Amazon.Fuel.Common.Contracts
{
    /// <summary>
    /// Resolves credentials for a user with a given login state
    /// </summary>
    public interface ITwitchAuthResolver
    {
        string GetAndValidateAccessToken(ITwitchLoginPlugin login);

        void ForceRefreshAccessToken(ITwitchLoginPlugin login, bool allowRefreshUserData = true);

        /// <summary>
        /// Mainly for interactive use and for TFV to validate that it is communicating with something that
        /// is logged in
        /// </summary>
        /// <param name="login"></param>
        /// <param name="optionalSessionUserId"></param>
        void EnsureLoggedIn(ITwitchLoginPlugin login, string optionalSessionUserId = null, bool allowRefreshUserData = true);
    }
}
