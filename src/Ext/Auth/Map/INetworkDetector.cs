/*
 * Declares a disposable network detector that reports availability through a property, through
 * property-change notifications and through observable events, and can check availability or wait
 * for it.
 */
using System;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace Ext.Auth.Map
{
    public interface INetworkDetector : IDisposable, IObservable<NetworkAvailabilityEventArgs>, INotifyPropertyChanged
    {
        Boolean IsAvailable { get; }

        Task<Boolean> CheckAvailabilityAsync(Boolean force = false);

        /// <summary>
        /// The three overloads differ only in how a timeout is given: none, milliseconds, or a
        /// TimeSpan.
        /// </summary>
        IObservable<NetworkAvailabilityEventArgs> WaitUntilNetworkIsAvailable();

        IObservable<NetworkAvailabilityEventArgs> WaitUntilNetworkIsAvailable(Int32 timeoutMilliseconds);

        IObservable<NetworkAvailabilityEventArgs> WaitUntilNetworkIsAvailable(TimeSpan timeout);
    }
}
