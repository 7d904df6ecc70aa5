/*
 * Defines the TinyMessenger contracts the hub builds on. A message exposes its sender. A
 * subscription holds its token, decides whether a message applies to it, and then delivers it. A
 * proxy sits between the hub and each subscription and performs the delivery call, so delivery can
 * be routed differently. The hub overloads combine a filter, a proxy and reference strength.
 */
namespace TinyMessenger
{
    using System;

    public interface ITinyMessage
    {
        object Sender { get; }
    }

    public interface ITinyMessageProxy
    {
        void Deliver(ITinyMessage message, ITinyMessageSubscription subscription);
    }

    public interface ITinyMessageSubscription
    {
        TinyMessageSubscriptionToken SubscriptionToken { get; }

        /// <summary>
        /// Checked before Deliver; returning false skips delivering that message to this
        /// subscription.
        /// </summary>
        bool ShouldAttemptDelivery(ITinyMessage message);

        void Deliver(ITinyMessage message);
    }

    public interface ITinyMessengerHub
    {
        TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction)
            where TMessage : class, ITinyMessage;

        TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, ITinyMessageProxy proxy)
            where TMessage : class, ITinyMessage;

        /// <summary>
        /// useStrongReferences sets how the hub holds the delivery action. In TinyMessenger the
        /// shorter overloads default to strong references, and false lets the subscriber be
        /// garbage-collected.
        /// </summary>
        TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, bool useStrongReferences)
            where TMessage : class, ITinyMessage;

        TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, bool useStrongReferences,
            ITinyMessageProxy proxy) where TMessage : class, ITinyMessage;

        TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction,
            Func<TMessage, bool> messageFilter)
            where TMessage : class, ITinyMessage;

        TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction,
            Func<TMessage, bool> messageFilter,
            ITinyMessageProxy proxy) where TMessage : class, ITinyMessage;

        TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction,
            Func<TMessage, bool> messageFilter, bool useStrongReferences)
            where TMessage : class, ITinyMessage;

        TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction,
            Func<TMessage, bool> messageFilter, bool useStrongReferences, ITinyMessageProxy proxy)
            where TMessage : class, ITinyMessage;

        /// <summary>
        /// Pass the token returned by the matching Subscribe. The token is disposable, and
        /// disposing it also removes the subscription.
        /// </summary>
        void Unsubscribe<TMessage>(TinyMessageSubscriptionToken subscriptionToken)
            where TMessage : class, ITinyMessage;

        void Publish<TMessage>(TMessage message) where TMessage : class, ITinyMessage;

        /// <summary>
        /// PublishAsync returns before delivery completes; the overload with an AsyncCallback is
        /// notified when the publish ends.
        /// </summary>
        void PublishAsync<TMessage>(TMessage message) where TMessage : class, ITinyMessage;

        void PublishAsync<TMessage>(TMessage message, AsyncCallback callback) where TMessage : class, ITinyMessage;
    }
}
