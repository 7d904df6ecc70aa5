/*
 * Watches a registry key and its whole subtree on a background thread and calls OnChanged each
 * time Windows reports a change matching Filter. The constructor opens the key read-only. Start
 * runs at most one watch thread, and Stop signals the stop event and waits for that thread to end.
 * Dispose stops the thread before it releases the key and both events.
 */
using System;
using System.Runtime.InteropServices;
using Amazon.Fuel.Logging;

namespace Amazon.Fuel.Common.Utilities
{
	public class RegistryWatcher : Disposable
	{
		[DllImport("advapi32.dll", SetLastError = true)]
		static extern int RegNotifyChangeKeyValue(
			Microsoft.Win32.SafeHandles.SafeRegistryHandle hKey,
			bool bWatchSubtree,
			NotifyFilter dwNotifyFilter,
			Microsoft.Win32.SafeHandles.SafeWaitHandle hEvent,
			bool fAsynchronous);

		[Flags]
		public enum NotifyFilter : uint
		{
			Name = 0x1,
			Attributes = 0x2,
			LastSet = 0x4,
			Security = 0x8,
			ThreadAgnostic = 0x10000000,
		}

		Microsoft.Win32.RegistryKey _registryKey = null;

		public Action<RegistryWatcher> OnChanged { get; set; }
		public NotifyFilter Filter { get; set; }

		readonly object _lock = new object();
		System.Threading.Thread _thread;
		System.Threading.EventWaitHandle
			_shouldStopThreadEvent = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.ManualReset),
			_registryChangeNotificationEvent = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset);

		public RegistryWatcher(Microsoft.Win32.RegistryHive registryHive, string keySubname, 
			NotifyFilter notifyFilter = NotifyFilter.Name | NotifyFilter.Attributes | NotifyFilter.LastSet | NotifyFilter.Security)
		{
			Filter = notifyFilter;
			using ( var baseKey = Microsoft.Win32.RegistryKey.OpenBaseKey(registryHive, Microsoft.Win32.RegistryView.Default) )
			{
				// If the subkey does not exist, OpenSubKey returns null, and Watch then fails on
				// its first pass and logs the error.
				_registryKey = baseKey.OpenSubKey(keySubname, writable: false);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if ( disposing )
			{
				Stop();
				_registryKey?.Dispose();
				_shouldStopThreadEvent.Dispose();
				_registryChangeNotificationEvent.Dispose();
			}
		}

		public void Start()
		{
			lock ( _lock )
			{
				if ( _thread == null )
				{
					// The stop event is manual-reset and stays set after a Stop, so it must be
					// cleared here or a restarted thread would exit at once.
					_shouldStopThreadEvent.Reset();
					_thread = new System.Threading.Thread(Watch) { IsBackground = true };
					_thread.Start();
				}
			}
		}

		public void Stop()
		{
			lock ( _lock )
			{
				if ( _thread != null )
				{
					_shouldStopThreadEvent.Set();
					// Join blocks until Watch returns, so calling Stop from inside OnChanged would
					// leave the thread waiting on itself.
					_thread.Join();
					_thread = null;
				}
			}
		}

		private void Watch()
		{
			try
			{
				var waitHandles = new System.Threading.WaitHandle[]
				{
					_shouldStopThreadEvent, _registryChangeNotificationEvent
				};
				while ( true )
				{
					// Each registration signals the event only once, so the loop registers again
					// before every wait.
					var result = RegNotifyChangeKeyValue(
						_registryKey.Handle, bWatchSubtree: true, dwNotifyFilter: Filter,
						hEvent: _registryChangeNotificationEvent.SafeWaitHandle,
						fAsynchronous: true);

					if ( result != 0 )
					{
						throw new System.ComponentModel.Win32Exception(result);
					}

					// WaitAny returns the lowest signaled index, so a stop request wins over a
					// pending change.
					switch ( System.Threading.WaitHandle.WaitAny(waitHandles) )
					{
						case 0:
							return;

						case 1:
							OnChanged?.Invoke(this);
							break;

						default:
							break;
					}
				}
			}
			catch ( Exception e )
			{
				// After an error the thread ends but _thread stays set, so Start does nothing
				// until Stop has been called.
				FuelLog.Error(e, "There has been a problem with the registry watcher", null);
			}
		}
	}
}
