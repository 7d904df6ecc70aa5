/*
 * Network detector that reports the network as always available. IsAvailable and
 * CheckAvailabilityAsync both give true, PropertyChanged is never raised here, Dispose does
 * nothing, and every observable member throws NotSupportedException. With it, the availability
 * check in DetUploader.Upload never returns early.
 */
using System;
using System.Threading.Tasks;
using Ext.Auth.Map;

namespace Amazon.Fuel.Common.Logging.Uploaders
{
	public class ReallyOptimisticNetworkDetector : INetworkDetector
	{
		public bool IsAvailable
		{
			get { return true; }
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		public Task<bool> CheckAvailabilityAsync(bool force = false)
		{
			return Task.FromResult(true);
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// Callers that subscribe for availability changes get an exception immediately instead of
		/// an observable.
		/// </summary>
		public IDisposable Subscribe(IObserver<NetworkAvailabilityEventArgs> observer)
		{
			throw new NotSupportedException();
		}

		public IObservable<NetworkAvailabilityEventArgs> WaitUntilNetworkIsAvailable()
		{
			throw new NotSupportedException();
		}

		public IObservable<NetworkAvailabilityEventArgs> WaitUntilNetworkIsAvailable(TimeSpan timeout)
		{
			throw new NotSupportedException();
		}

		public IObservable<NetworkAvailabilityEventArgs> WaitUntilNetworkIsAvailable(int timeoutMilliseconds)
		{
			throw new NotSupportedException();
		}
	}
}
