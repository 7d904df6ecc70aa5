/*
 * Gets or renews an access token, signs out, and names the OAuth header.
 */
using System.Threading.Tasks;

namespace Amazon.Fuel.Common.Contracts
{
    public interface ITokenProvider
    {
        Task<string> GetAccessToken();
        Task<string> RenewAccessToken();
        Task<bool> SignOut();
        string OauthHeaderName { get;  }
    }
}
