/*
 * Fetches the current user name as an awaitable string.
 */
using System.Threading.Tasks;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IUserNameProvider
    {
        Task<string> GetUserName();
    }
}
