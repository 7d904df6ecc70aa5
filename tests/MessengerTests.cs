/*
 * Tests message delivery through MessengerHub and the underlying TinyMessengerHub, and the
 * CancelTaskHandler that listens on a hub. The hub tests cover matching a subscriber by a
 * message's type or base type, and different MessengerHub instances reaching the same subscribers.
 * They also cover filters and proxies, a subscriber that throws, weak subscriptions and
 * asynchronous publishing. A subscription stops receiving once it is disposed or unsubscribed, so
 * messages published after that act as negative checks. CancelTaskHandler cancels its token only
 * on a download-cancel message for its own product.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Implementations;
using Amazon.Fuel.Common.Messages;
using Amazon.Fuel.Common.Utilities;
using TinyMessenger;
using Xunit;

namespace Amazon.Fuel.Common.Tests
{
    public class MessengerTests
    {
        /// <summary>
        /// Counts each delivery routed through it, then passes the message on, so the subscriber
        /// still receives it.
        /// </summary>
        private class CountingProxy : ITinyMessageProxy
        {
            public int Deliveries;

            public void Deliver(ITinyMessage message, ITinyMessageSubscription subscription)
            {
                Deliveries++;
                subscription.Deliver(message);
            }
        }

        [Fact]
        public void SubscribersOfTypeAndBaseTypesGetPublishedMessages()
        {
            var hub = new MessengerHub();
            var received = new List<string>();
            // The static type here is IpcMessage, yet delivery follows the runtime type: the ack
            // subscriber and the base-class subscriber both receive it.
            IpcMessage reply = new IpcTerminateAck(this);
            using (hub.Subscribe<IpcTerminateAck>(m => received.Add("ack")))
            using (hub.Subscribe<InstallHelperIpcMessage>(m => received.Add("base")))
            using (hub.Subscribe<IpcGameInstallUpdateComplete>(m => received.Add("other")))
            {
                hub.Publish(reply);
            }
            // Published after the subscriptions were disposed, so nothing is added.
            hub.Publish(reply);

            Assert.Equal(new[] { "ack", "base" }, received);
        }

        [Fact]
        public void EveryMessengerHubSharesOneHub()
        {
            var received = 0;
            // The listener subscribes through one MessengerHub and the message is published
            // through another. The count of 1 shows they share one hub, and that disposing the
            // listener unsubscribes it.
            using (new ScopedTinyMsgListener<FuelStartupMessage>(new MessengerHub(), m => received++))
            {
                new MessengerHub().Publish(new FuelStartupMessage());
            }
            new MessengerHub().Publish(new FuelStartupMessage());
            Assert.Equal(1, received);
        }

        [Fact]
        public void FilterAndProxyDecideDelivery()
        {
            var hub = new MessengerHub();
            var proxy = new CountingProxy();
            var exitCodes = new List<int>();
            var filtered = hub.Subscribe<FuelShutdownMessage>(m => exitCodes.Add(m.ExitCode), m => m.ExitCode != 0);
            var proxied = hub.Subscribe<FuelShutdownMessage>(m => exitCodes.Add(-m.ExitCode), proxy);

            // Exit code 0: the filter blocks the first subscriber and the proxied one adds -0,
            // which is 0.
            hub.Publish(new FuelShutdownMessage(0));
            // Exit code 3: both subscribers run in the order they subscribed, adding 3 then -3.
            // The list [0, 3, -3] pins that order.
            hub.Publish(new FuelShutdownMessage(3));
            hub.Unsubscribe<FuelShutdownMessage>(filtered);
            proxied.Dispose();
            // Both subscriptions are already gone, one by Unsubscribe and one by Dispose, so 5
            // reaches neither and the proxy counted just 2 deliveries.
            hub.Publish(new FuelShutdownMessage(5));

            Assert.Equal(new[] { 0, 3, -3 }, exitCodes);
            Assert.Equal(2, proxy.Deliveries);
        }

        [Fact]
        public void ThrowingSubscriberDoesNotStopTheOthers()
        {
            var hub = new TinyMessengerHub();
            var delivered = 0;
            // The exception from this subscriber must not reach Publish or stop the next
            // subscriber.
            hub.Subscribe<GameAddedMessage>(m => throw new InvalidOperationException());
            hub.Subscribe<GameAddedMessage>(m => delivered++);
            hub.Publish(new GameAddedMessage());
            Assert.Equal(1, delivered);
        }

        /// <summary>
        /// NoInlining keeps the delegate local inside this frame, so once the frame returns only
        /// the WeakReference points to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WeakReference SubscribeWeakly(TinyMessengerHub hub, List<string> received)
        {
            Action<GameDeletedMessage> action = m => received.Add("weak");
            // false asks for a weak reference to the handler, so the hub alone doesn't keep it
            // alive.
            hub.Subscribe(action, false);
            return new WeakReference(action);
        }

        [Fact]
        public void WeakSubscriptionIsDroppedOnceCollected()
        {
            var hub = new TinyMessengerHub();
            var received = new List<string>();
            WeakReference action = null;
            // Made on a thread of its own, whose stack is gone before the collection
            var subscriber = new Thread(() => action = SubscribeWeakly(hub, received));
            subscriber.Start();
            subscriber.Join();
            // Delivered while the delegate is still alive, giving the one "weak" entry.
            hub.Publish(new GameDeletedMessage());
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // Collecting twice around the finalizer wait clears objects that finalization had kept
            // alive.
            GC.Collect();
            Assert.False(action.IsAlive);
            // The collected handler is skipped, so the list still holds one entry.
            hub.Publish(new GameDeletedMessage());
            Assert.Equal(new[] { "weak" }, received);
        }

        [Fact]
        public void PublishAsyncDeliversAndCallsBack()
        {
            var hub = new MessengerHub();
            var delivered = new ManualResetEventSlim();
            var calledBack = new ManualResetEventSlim();
            using (hub.Subscribe<InstallStateChangedMessage>(m => delivered.Set()))
            {
                // The callback runs after delivery, so once it fires the subscriber must already
                // have run. The 5-second wait keeps a hang from blocking the test run.
                hub.PublishAsync(new InstallStateChangedMessage(), result => calledBack.Set());
                Assert.True(calledBack.Wait(5000));
                Assert.True(delivered.IsSet);
            }
        }

        [Fact]
        public void CancelTaskHandlerCancelsOnlyForItsProduct()
        {
            var hub = new MessengerHub();
            using (var handler = new CancelTaskHandler(hub, new ProductId("amzn1.adg.product.game")))
            {
                var token = handler.TokenSource.Token;
                // A cancel for another product must leave both the flag and the token untouched.
                hub.Publish(new MessageDownloadCancel(this, new ProductId("amzn1.adg.product.other")));
                Assert.False(handler.IsCanceled);
                Assert.False(token.IsCancellationRequested);

                hub.Publish(new MessageDownloadCancel(this, new ProductId("amzn1.adg.product.game")));
                Assert.True(handler.IsCanceled);
                Assert.True(token.IsCancellationRequested);
            }
        }

        [Fact]
        public void DisposedCancelTaskHandlerNoLongerListens()
        {
            var hub = new MessengerHub();
            var handler = new CancelTaskHandler(hub, new ProductId("amzn1.adg.product.game"));
            // Disposing unsubscribes the handler, so a matching cancel afterwards doesn't mark it
            // canceled.
            handler.Dispose();
            hub.Publish(new MessageDownloadCancel(this, new ProductId("amzn1.adg.product.game")));
            Assert.False(handler.IsCanceled);
        }
    }
}
