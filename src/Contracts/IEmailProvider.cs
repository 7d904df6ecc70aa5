/*
 * Fetches the user's email address as an awaitable string.
 */
using System.Threading.Tasks;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IEmailProvider
    {
        Task<string> GetEmail();
    }
}
