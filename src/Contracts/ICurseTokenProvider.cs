/*
 * Exposes a single read-only token string to its consumers.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface ICurseTokenProvider
    {
        string Token { get; }
    }
}
