/*
 * Defines the message types, subscription token, delivery proxy and subscription exception used
 * with an ITinyMessengerHub. Every message keeps its sender only through a weak reference, so
 * passing a message around never keeps the sender alive. Cancellable messages also carry an action
 * that receivers invoke. A subscription token holds its hub weakly too, and on Dispose it uses
 * reflection to call the hub's generic Unsubscribe for the message type it was created with. The
 * singleton proxy hands each message directly to the subscription's own Deliver.
 */
using System;

namespace TinyMessenger
{
    /// <summary>
    /// Base class for messages that provides weak refrence storage of the sender
    /// </summary>
    public abstract class TinyMessageBase : ITinyMessage
    {
        /// <summary>
        /// Assigned once in the constructor, which throws before this field is set if the sender is
        /// null, so in practice the field is never null.
        /// </summary>
        private WeakReference _Sender;

        /// <summary>
        /// Message sender (weak reference, can be null)
        /// </summary>
        public object Sender
        {
            get
            {
                if (_Sender != null)
                {
                    // Target becomes null after the sender has been garbage collected, so Sender
                    // can return null even though a non-null sender was required at construction.
                    return _Sender.Target;
                }
                return null;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">Message sender (required)</param>
        /// <exception cref="ArgumentNullException"><paramref name="sender"/> is null</exception>
        public TinyMessageBase(object sender)
        {
            // Sender is required, so it cannot be null
            if (sender == null)
            {
                throw new ArgumentNullException("sender");
            }

            // Store as a weak reference, so the sender object can be destroyed by GC
            _Sender = new WeakReference(sender);
        }
    }

    /// <summary>
    /// Generic message with user content 
    /// </summary>
    /// <typeparam name="TContent">Content type to store</typeparam>
    public class GenericTinyMessage<TContent> : TinyMessageBase
    {
        /// <summary>
        /// Message content
        /// </summary>
        public TContent Content { get; protected set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">Message sender (required)</param>
        /// <param name="content">Message content</param>
        /// <exception cref="ArgumentNullException"><paramref name="sender"/> is null</exception>
        public GenericTinyMessage(object sender, TContent content)
            : base(sender)
        {
            // Only the sender is validated; content may be null or the default value of TContent.
            this.Content = content;
        }
    }

    /// <summary>
    /// Generic message with user content, which can be cancelled by any of the subscribers
    /// </summary>
    /// <typeparam name="TContent">Content type to store</typeparam>
    public class CancellableGenericTinyMessage<TContent> : TinyMessageBase
    {
        /// <summary>
        /// Message content
        /// </summary>
        public TContent Content { get; protected set; }

        /// <summary>
        /// Action to cancel (to be used by the receiver)
        /// </summary>
        public Action Cancel { get; protected set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sender">Message sender (required)</param>
        /// <param name="content">Message content</param>
        /// <param name="cancelAction">Cancellation action</param>
        /// <exception cref="ArgumentNullException"><paramref name="sender"/> is null</exception>
        /// <exception cref="ArgumentNullException"><paramref name="cancelAction"/> is null</exception>
        public CancellableGenericTinyMessage(object sender, TContent content, Action cancelAction)
            : base(sender)
        {
            // Rejecting a null action means receivers can call Cancel without checking it first.
            if (cancelAction == null)
            {
                throw new ArgumentNullException("cancelAction");
            }

            this.Content = content;
            // The action is stored as given; the message records no cancelled flag, so any effect
            // of cancelling depends entirely on what the sender put in this action.
            this.Cancel = cancelAction;
        }
    }

    /// <summary>
    /// Subscription token
    /// </summary>
    public sealed class TinyMessageSubscriptionToken : IDisposable
    {
        /// <summary>
        /// Messenger hub responsible for the subscription
        /// </summary>
        private WeakReference _Hub;
        /// <summary>
        /// Kept so Dispose can close the generic Unsubscribe method over the same message type that
        /// was subscribed.
        /// </summary>
        private Type _MessageType;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="hub">Hub to unsubscribe from</param>
        /// <param name="messageType">Message type of the subscription</param>
        /// <exception cref="ArgumentNullException"><paramref name="hub"/> is null</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="messageType"/> type does not implement ITinyMessage</exception>
        public TinyMessageSubscriptionToken(ITinyMessengerHub hub, Type messageType)
        {
            if (hub == null)
            {
                throw new ArgumentNullException("hub");
            }

            // Check whether the message type is an ITinyMessage implementation
            if (!typeof(ITinyMessage).IsAssignableFrom(messageType))
            {
                // IsAssignableFrom returns false for a null type, so a null messageType ends here
                // with ArgumentOutOfRangeException rather than ArgumentNullException.
                throw new ArgumentOutOfRangeException("messageType");
            }

            // Held weakly so a token that outlives its hub does not keep the hub alive; Dispose
            // then does nothing.
            _Hub = new WeakReference(hub);
            _MessageType = messageType;
        }

        /// <summary>
        /// Dispose of all managed and unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Remove the subscription from the Hub, if the Hub is still alive
            if (_Hub.IsAlive)
            {
                // The hub can be collected between the IsAlive check and reading Target, so the
                // result is checked for null again below.
                var messengerHub = _Hub.Target as ITinyMessengerHub;

                if (null != messengerHub)
                {
                    // The token only knows the message type at runtime, so reflection selects the
                    // Unsubscribe overload that takes a token and closes it over _MessageType; for
                    // a token made with typeof(GenericTinyMessage<string>) this calls
                    // Unsubscribe<GenericTinyMessage<string>>(this).
                    typeof(ITinyMessengerHub)
                        .GetMethod("Unsubscribe", new Type[] { typeof(TinyMessageSubscriptionToken) })
                        .MakeGenericMethod(_MessageType)
                        .Invoke(messengerHub, new object[] { this });
                }
            }

            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Proxy responsible for delivering messages
    /// </summary>
    public sealed class DefaultTinyMessageProxy : ITinyMessageProxy
    {
        // Singleton instance
        private static readonly DefaultTinyMessageProxy _Instance;

        /// <summary>
        /// Static constructor (performed once before instance access)
        /// </summary>
        static DefaultTinyMessageProxy()
        {
            // The CLR runs a static constructor once before first use, so every caller shares this
            // single instance.
            _Instance = new DefaultTinyMessageProxy();
        }

        /// <summary>
        /// Singleton instance
        /// </summary>
        public static DefaultTinyMessageProxy Instance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// Private constructor
        /// </summary>
        private DefaultTinyMessageProxy()
        {
        }

        /// <summary>
        /// Deliver the message to subscriber
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="subscription">Subscription</param>
        public void Deliver(ITinyMessage message, ITinyMessageSubscription subscription)
        {
            // Delivery happens synchronously on the calling thread with no exception handling, so
            // an exception thrown by a subscriber propagates to whoever called Deliver.
            subscription.Deliver(message);
        }
    }

    /// <summary>
    /// Exception for subscription errors
    /// </summary>
    public class TinyMessengerSubscriptionException : Exception
    {
        /// <summary>
        /// Error text
        /// </summary>
        private const string ERROR_TEXT = "Unable to add subscription for {0} : {1}";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageType">Message type</param>
        /// <param name="reason">Subscription failure reason</param>
        public TinyMessengerSubscriptionException(Type messageType, string reason)
            : base(String.Format(ERROR_TEXT, messageType, reason))
        {
        }

        /// <summary>
        /// Constructor with inner exception.
        /// Use this if you have previously caught an exception and need to
        /// throw a subscription exception from it.
        /// </summary>
        /// <param name="messageType">Message type</param>
        /// <param name="reason">Subscription failure reason</param>
        /// <param name="innerException">Inner exception</param>
        public TinyMessengerSubscriptionException(Type messageType, string reason, Exception innerException)
            : base(String.Format(ERROR_TEXT, messageType, reason), innerException)
        {
        }
    }
}
