/*
 * Wraps publish-subscribe messaging behind one interface. Handlers subscribe by message type,
 * optionally with a proxy or a filter. Publishers send synchronously or asynchronously, with an
 * optional completion callback. Only class types that implement ITinyMessage can pass through it.
 */
namespace Amazon.Fuel.Common.Contracts
{
    using System;
    using TinyMessenger;

    /// <summary>
    /// A small wrapper around the internals what it means to be pub-sub for FuelSDK consumers. This is here
    /// to keep a darker secret. The implementation of this thing rocks the persuit of IoC and should
    /// be promoted to an IoC container or something.. Several attempted methods and classes have absolutely
    /// identical object identity, which falls outside the sanity of receiving all messages in all hub types.
    /// Having this wrapper over the TinyMessengerHub is a wrapper around a static instance specifically to keep
    /// this sanity.
    /// </summary>
    public interface IMessengerHub
    {
        /// <summary>
        /// Unlike the other overloads, this one returns IDisposable. Keep whatever Subscribe
        /// returned and hand it to Unsubscribe, which takes an IDisposable.
        /// </summary>
        IDisposable Subscribe<TMessage>(Action<TMessage> deliveryAction)
            where TMessage : class, ITinyMessage;

        TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction,
            ITinyMessageProxy tinyMessageProxy) where TMessage : class, ITinyMessage;

        TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction,
            Func<TMessage, bool> messageFilter)
            where TMessage : class, ITinyMessage;

        void Unsubscribe<TMessage>(IDisposable subscriptionToken) where TMessage : class, ITinyMessage;
        
        void Publish<TMessage>(TMessage message) where TMessage : class, ITinyMessage;

        /// <summary>
        /// PublishAsync returns without waiting for delivery. The callback overload receives an
        /// IAsyncResult when the publish ends.
        /// </summary>
        void PublishAsync<TMessage>(TMessage message) where TMessage : class, ITinyMessage;

        void PublishAsync<TMessage>(TMessage message, AsyncCallback callback) where TMessage : class, ITinyMessage;
    }
}
