/*
 * A user stored on this machine.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public class LocalTwitchUser
    {
    }
}
