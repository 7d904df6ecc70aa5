/*
 * The response of a token refresh.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public class FuelTokenResponse
    {
    }
}
