/*
 * The state of one connection to the install helper, as InstallHelperIpcController keeps it: the
 * hub replies are published to, the pipe and the helper process, the threads that read and
 * publish, and the flags that say where the session stands.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Amazon.Fuel.Common.Contracts;
using Curse.Tools.IPC;

namespace Amazon.Fuel.Common.IPC
{
	public class InstallHelperSession
	{
		public Guid SessionId { get; } = Guid.NewGuid();
		public IMessengerHub Hub { get; set; }
		public string PipeId { get; set; }
		public int ProcessId { get; set; } = -1;
		public AsyncBufferedIPC IpcServer { get; set; }
		public LaunchResult.EStatus StatusAfterLaunch { get; set; }
		public Thread ListenLoopThread { get; set; }
		public Thread MessagePublishThread { get; set; }
		public Stopwatch UptimeStopwatch { get; } = new Stopwatch();
		public object SendLock { get; } = new object();

		private volatile bool _isConnected;
		private volatile bool _isShuttingDown;
		private volatile bool _isTerminationRequested;

		public bool IsConnected { get => _isConnected; set => _isConnected = value; }
		public bool IsShuttingDown { get => _isShuttingDown; set => _isShuttingDown = value; }
		public bool IsTerminationRequested { get => _isTerminationRequested; set => _isTerminationRequested = value; }
	}
}
