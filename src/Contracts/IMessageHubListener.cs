/*
 * Attaches a listener to the IMessengerHub passed in by the caller.
 */
using TinyMessenger;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IMessageHubListener
    {
        void AttachToHub(IMessengerHub hub);
    }
}
