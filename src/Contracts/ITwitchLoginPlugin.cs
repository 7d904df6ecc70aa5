/*
 * A user's login state, from which credentials are resolved.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface ITwitchLoginPlugin
    {
    }
}
