/*
 * Watches the messenger hub for download-cancel messages from the time it is constructed. When a
 * message names this handler's product id, it sets IsCanceled and cancels TokenSource. Dispose
 * removes the subscription, and the finalizer calls Dispose as a fallback.
 */
using System;
using System.Threading;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Messages;
using Amazon.Fuel.Logging;


namespace Amazon.Fuel.Common.Utilities
{
    public class CancelTaskHandler : IDisposable
    {
        private readonly IMessengerHub _hub;
        private readonly ProductId _adgProductId;
        private IDisposable _hubTokenCancel;

        private CancellationTokenSource _cancelTokenSource;
        /// <summary>
        /// The field is volatile so that threads polling it see the flag set by the hub callback.
        /// </summary>
        public volatile bool IsCanceled;

        public CancellationTokenSource TokenSource
        {
            get
            {
                // The token source is created lazily on first access. If a cancel message arrives
                // before anyone reads it, the source is created and canceled at that point, and
                // later readers get a token that is already canceled.
                _cancelTokenSource = _cancelTokenSource ?? new CancellationTokenSource();
                return _cancelTokenSource;
            }
        }

        public string CancelId { get; private set; }

        public CancelTaskHandler(IMessengerHub hub,
            ProductId adgProductId)
        {
            IsCanceled = false;
            _hubTokenCancel = hub.Subscribe<MessageDownloadCancel>(CancelDownload);
            _hub = hub;
            _adgProductId = adgProductId;
        }

        ~CancelTaskHandler()
        {
            Dispose();
        }

        public void Dispose()
        {
            // Clearing the token makes a second Dispose call, for example from the finalizer after
            // an explicit call, do nothing.
            if (_hubTokenCancel != null)
            {
                _hub.Unsubscribe<MessageDownloadCancel>(_hubTokenCancel);
                _hubTokenCancel = null;
            }
        }


        private void CancelDownload(MessageDownloadCancel sender)
        {
            if (sender.AdgProdId == _adgProductId)
            {
                FuelLog.Info("Cancellation detected", new { _adgProductId });
                IsCanceled = true;
                TokenSource.Cancel();
            }
        }
    }
}
