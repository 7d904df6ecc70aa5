/*
 * Ties a messenger hub subscription to the object's lifetime for use in using blocks. It
 * subscribes in the constructor, with an optional filter or proxy, and unsubscribes in Dispose.
 */
using System;
using Amazon.Fuel.Common.Contracts;
using TinyMessenger;

namespace Amazon.Fuel.Common.Utilities
{
    public class ScopedTinyMsgListener<T> : IDisposable where T : class, ITinyMessage
    {
        private readonly IMessengerHub _hub;
        private readonly IDisposable _subToken;

        public ScopedTinyMsgListener(IMessengerHub hub, Action<T> listener)
        {
            _hub = hub;
            _subToken = _hub.Subscribe(listener);
        }

        public ScopedTinyMsgListener(IMessengerHub hub, Action<T> listener, Func<T, bool> messageFilter)
        {
            _hub = hub;
            _subToken = _hub.Subscribe(listener, messageFilter);
        }

        public ScopedTinyMsgListener(IMessengerHub hub, Action<T> listener, ITinyMessageProxy tinyMessageProxy)
        {
            _hub = hub;
            _subToken = _hub.Subscribe(listener, tinyMessageProxy);
        }

        /// <summary>
        /// Nothing here unsubscribes unless Dispose is called. Each call passes the same token to
        /// the hub again.
        /// </summary>
        public void Dispose()
        {
            _hub.Unsubscribe<T>(_subToken);
        }
    }
}
