/*
 * Fetches a token asynchronously, wrapped in a GetFuelTokenResult.
 */
using System.Threading.Tasks;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IFuelTokenProvider
    {
        Task<GetFuelTokenResult> GetTokenAsync();
    }
}
