/*
 * Defines the TinyMessenger contracts the hub builds on. A message exposes its sender. A
 * subscription holds its token, decides whether a message applies to it, and then delivers it. A
 * proxy sits between the hub and each subscription and performs the delivery call, so delivery can
 * be routed differently. The hub overloads combine a filter, a proxy and reference strength;
 * TinyMessengerHub is the hub.
 */
namespace TinyMessenger
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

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
    /// <summary>
    /// Messenger hub responsible for taking subscriptions/publications and delivering of messages.
    /// A message reaches every subscription whose message type its runtime type is assignable to,
    /// and a subscriber that throws does not keep the message from the others.
    /// </summary>
    public sealed class TinyMessengerHub : ITinyMessengerHub
    {
        private interface IExpiringSubscription : ITinyMessageSubscription
        {
            bool IsAlive { get; }
        }

        private class SubscriptionItem
        {
            public ITinyMessageProxy Proxy { get; }
            public IExpiringSubscription Subscription { get; }

            public SubscriptionItem(ITinyMessageProxy proxy, IExpiringSubscription subscription)
            {
                Proxy = proxy;
                Subscription = subscription;
            }
        }

        private class Subscription<TMessage> : IExpiringSubscription where TMessage : class, ITinyMessage
        {
            private readonly WeakReference _weakDeliveryAction;
            private readonly WeakReference _weakMessageFilter;
            private readonly Action<TMessage> _deliveryAction;
            private readonly Func<TMessage, bool> _messageFilter;

            public TinyMessageSubscriptionToken SubscriptionToken { get; }

            public Subscription(TinyMessageSubscriptionToken token, Action<TMessage> deliveryAction,
                Func<TMessage, bool> messageFilter, bool useStrongReferences)
            {
                SubscriptionToken = token;
                if (useStrongReferences)
                {
                    _deliveryAction = deliveryAction;
                    _messageFilter = messageFilter;
                }
                else
                {
                    _weakDeliveryAction = new WeakReference(deliveryAction);
                    _weakMessageFilter = new WeakReference(messageFilter);
                }
            }

            private Action<TMessage> DeliveryAction => _deliveryAction ?? _weakDeliveryAction.Target as Action<TMessage>;
            private Func<TMessage, bool> MessageFilter => _messageFilter ?? _weakMessageFilter.Target as Func<TMessage, bool>;

            /// <summary>
            /// False once a weakly held action or filter has been collected.
            /// </summary>
            public bool IsAlive => DeliveryAction != null && MessageFilter != null;

            public bool ShouldAttemptDelivery(ITinyMessage message)
            {
                var typedMessage = message as TMessage;
                var filter = MessageFilter;
                return typedMessage != null && DeliveryAction != null && filter != null && filter(typedMessage);
            }

            public void Deliver(ITinyMessage message)
            {
                var typedMessage = message as TMessage;
                if (typedMessage != null)
                {
                    DeliveryAction?.Invoke(typedMessage);
                }
            }
        }

        private readonly object _subscriptionsPadlock = new object();
        private readonly List<SubscriptionItem> _subscriptions = new List<SubscriptionItem>();

        public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction)
            where TMessage : class, ITinyMessage
        {
            return AddSubscription(deliveryAction, m => true, true, DefaultTinyMessageProxy.Instance);
        }

        public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, ITinyMessageProxy proxy)
            where TMessage : class, ITinyMessage
        {
            return AddSubscription(deliveryAction, m => true, true, proxy);
        }

        public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, bool useStrongReferences)
            where TMessage : class, ITinyMessage
        {
            return AddSubscription(deliveryAction, m => true, useStrongReferences, DefaultTinyMessageProxy.Instance);
        }

        public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, bool useStrongReferences,
            ITinyMessageProxy proxy) where TMessage : class, ITinyMessage
        {
            return AddSubscription(deliveryAction, m => true, useStrongReferences, proxy);
        }

        public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction,
            Func<TMessage, bool> messageFilter) where TMessage : class, ITinyMessage
        {
            return AddSubscription(deliveryAction, messageFilter, true, DefaultTinyMessageProxy.Instance);
        }

        public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction,
            Func<TMessage, bool> messageFilter, ITinyMessageProxy proxy) where TMessage : class, ITinyMessage
        {
            return AddSubscription(deliveryAction, messageFilter, true, proxy);
        }

        public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction,
            Func<TMessage, bool> messageFilter, bool useStrongReferences) where TMessage : class, ITinyMessage
        {
            return AddSubscription(deliveryAction, messageFilter, useStrongReferences, DefaultTinyMessageProxy.Instance);
        }

        public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction,
            Func<TMessage, bool> messageFilter, bool useStrongReferences, ITinyMessageProxy proxy)
            where TMessage : class, ITinyMessage
        {
            return AddSubscription(deliveryAction, messageFilter, useStrongReferences, proxy);
        }

        public void Unsubscribe<TMessage>(TinyMessageSubscriptionToken subscriptionToken)
            where TMessage : class, ITinyMessage
        {
            if (subscriptionToken == null)
            {
                throw new ArgumentNullException("subscriptionToken");
            }

            lock (_subscriptionsPadlock)
            {
                _subscriptions.RemoveAll(item => ReferenceEquals(item.Subscription.SubscriptionToken, subscriptionToken));
            }
        }

        public void Publish<TMessage>(TMessage message) where TMessage : class, ITinyMessage
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            List<SubscriptionItem> deliveries;
            lock (_subscriptionsPadlock)
            {
                _subscriptions.RemoveAll(item => !item.Subscription.IsAlive);
                deliveries = _subscriptions.Where(item => item.Subscription.ShouldAttemptDelivery(message)).ToList();
            }

            foreach (var item in deliveries)
            {
                try
                {
                    item.Proxy.Deliver(message, item.Subscription);
                }
                catch (Exception)
                {
                    // One failing subscriber must not keep the message from the rest.
                }
            }
        }

        public void PublishAsync<TMessage>(TMessage message) where TMessage : class, ITinyMessage
        {
            PublishAsync(message, null);
        }

        public void PublishAsync<TMessage>(TMessage message, AsyncCallback callback) where TMessage : class, ITinyMessage
        {
            Task.Run(() => Publish(message)).ContinueWith(task => callback?.Invoke(task));
        }

        private TinyMessageSubscriptionToken AddSubscription<TMessage>(Action<TMessage> deliveryAction,
            Func<TMessage, bool> messageFilter, bool useStrongReferences, ITinyMessageProxy proxy)
            where TMessage : class, ITinyMessage
        {
            if (deliveryAction == null)
            {
                throw new ArgumentNullException("deliveryAction");
            }
            if (messageFilter == null)
            {
                throw new ArgumentNullException("messageFilter");
            }
            if (proxy == null)
            {
                throw new ArgumentNullException("proxy");
            }

            var token = new TinyMessageSubscriptionToken(this, typeof(TMessage));
            var subscription = new Subscription<TMessage>(token, deliveryAction, messageFilter, useStrongReferences);
            lock (_subscriptionsPadlock)
            {
                _subscriptions.Add(new SubscriptionItem(proxy, subscription));
            }
            return token;
        }
    }
}
