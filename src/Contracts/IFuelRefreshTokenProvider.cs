/*
 * Tries to refresh tokens synchronously and returns a FuelTokenResponse.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface IFuelRefreshTokenProvider
    {
        FuelTokenResponse TryRefreshFuelTokens();
    }
}
