/*
 * IMessengerHub over one TinyMessengerHub shared by the whole process, so that every MessengerHub
 * sees every message published through any of them.
 */
using System;
using Amazon.Fuel.Common.Contracts;
using TinyMessenger;

namespace Amazon.Fuel.Common.Implementations
{
    public class MessengerHub : IMessengerHub
    {
        /// <summary>
        /// The hub is static, so every MessengerHub shares it. A subscription made through one
        /// instance receives messages published through any other, and it lasts until it is
        /// unsubscribed.
        /// </summary>
        private static readonly ITinyMessengerHub Hub = new TinyMessengerHub();

        /// <summary>
        /// The returned token is TinyMessenger's own, typed as IDisposable; disposing it ends the
        /// subscription.
        /// </summary>
        public IDisposable Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : class, ITinyMessage
        {
            return Hub.Subscribe(deliveryAction);
        }

        public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction,
            ITinyMessageProxy tinyMessageProxy) where TMessage : class, ITinyMessage
        {
            return Hub.Subscribe(deliveryAction, tinyMessageProxy);
        }

        /// <summary>
        /// The filter runs for each published message of the type, and delivery happens only when
        /// it returns true.
        /// </summary>
        public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction,
            Func<TMessage, bool> messageFilter) where TMessage : class, ITinyMessage
        {
            return Hub.Subscribe(deliveryAction, messageFilter);
        }

        public void Unsubscribe<TMessage>(IDisposable subscriptionToken) where TMessage : class, ITinyMessage
        {
            // The token is cast back to TinyMessageSubscriptionToken, so a token that did not come
            // from Subscribe fails with InvalidCastException.
            Hub.Unsubscribe<TMessage>((TinyMessageSubscriptionToken)subscriptionToken);
        }

        /// <summary>
        /// Delivery runs on the publishing thread, to each matching subscriber, before the call
        /// returns.
        /// </summary>
        public void Publish<TMessage>(TMessage message) where TMessage : class, ITinyMessage
        {
            Hub.Publish(message);
        }

        /// <summary>
        /// This returns without waiting, and delivery happens on another thread.
        /// </summary>
        public void PublishAsync<TMessage>(TMessage message) where TMessage : class, ITinyMessage
        {
            Hub.PublishAsync(message);
        }

        public void PublishAsync<TMessage>(TMessage message, AsyncCallback callback) where TMessage : class, ITinyMessage
        {
            Hub.PublishAsync(message, callback);
        }
    }
}
