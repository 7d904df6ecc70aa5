/*
 * The outcome of fetching a token.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public class GetFuelTokenResult
    {
    }
}
