/*
 * Launches a helper process, opens a named-pipe server for it and runs two background threads per
 * session: one reads raw bytes from the pipe, decodes them and queues the messages, and the other
 * drains that queue and publishes each message on the session's messenger hub. Sends go through
 * the session's lock and a Polly policy that, on an IOException, restarts the whole connection
 * (new pipe name, new process) once before giving up. A request/reply is built by listening on the
 * hub for the reply type before the request is written. Stopping marks the session as shutting
 * down, disposes the pipe and watches the old process in the background. Start creates the session
 * that every other public method then acts on.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Amazon.Fuel.Common.CommandLineParser;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Messages;
using Amazon.Fuel.Common.Utilities;
using Amazon.Fuel.Logging;
using Curse.Tools.IPC;
using Polly;
using TinyMessenger;

namespace Amazon.Fuel.Common.IPC
{
	public class InstallHelperIpcController : IInstallHelperIpcController
	{
		/// <summary>
		/// Milliseconds StartConnection waits for the helper to connect to the pipe before it
		/// disposes the pipe, kills the process and throws.
		/// </summary>
		public const int WAIT_TIMEOUT_MS = 15000;
		/// <summary>
		/// Milliseconds WatchForTerminationAsync keeps polling a stopped helper for exit before it
		/// logs and counts a failure; it does not kill the process.
		/// </summary>
		public const int FORCE_CLOSE_AFTER_MS = 30000;

		private readonly IOSDriver _osDriver;
		private readonly IProcessLauncher _processLauncher;
		private readonly IMetricsPlugin _metrics;
		private readonly IAppPathResolver _pathResolver;
		/// <summary>
		/// Filled by the receive thread and drained by the publish thread; it belongs to the
		/// controller instance, so sessions started from the same controller share it.
		/// </summary>
		private readonly ConcurrentQueue<IpcMessage> _incomingMessageQueue = new ConcurrentQueue<IpcMessage>();

		public InstallHelperIpcController(IOSDriver osDriver, IAppPathResolver pathResolver, IProcessLauncher processLauncher, IMessengerHub hub, IMetricsPlugin metrics)
		{
			_osDriver = osDriver;
			_pathResolver = pathResolver;
			_processLauncher = processLauncher;
			_metrics = metrics;
		}

		/// <summary>
		/// A launch failure still returns the session, with no threads started, so callers must
		/// check StatusAfterLaunch; a pipe that fails to open or connect within WAIT_TIMEOUT_MS
		/// throws instead.
		/// </summary>
		public InstallHelperSession Start(IMessengerHub hub, CancellationToken cancelToken = new CancellationToken())
		{
			var session = StartConnection();
			// Set before the threads start, because the publish loop and SendAndWaitForNextAsync
			// both publish and listen through session.Hub.
			session.Hub = hub;

			if (session.StatusAfterLaunch != LaunchResult.EStatus.SUCCESS)
			{
				return session;
			}

			StartThreads(session);
			return session;
		}

		private void StartThreads(InstallHelperSession session)
		{
			// Start the listen and publish threads, but for one that is calling this (a restart
			// from inside it), which goes on by itself
			if (session.ListenLoopThread != Thread.CurrentThread)
			{
				session.ListenLoopThread = new Thread(() => ReceiveThreadLoop(session))
				{
					IsBackground = true,
					Name = $"InstallHelperIpc_{session.SessionId}",
				};
				session.ListenLoopThread.Start();
			}
			if (session.MessagePublishThread != Thread.CurrentThread)
			{
				session.MessagePublishThread = new Thread(() => PublishIncomingMessagesThreadLoop(session))
				{
					IsBackground = true,
					Name = $"InstallHelperIpcPublish_{session.SessionId}",
				};
				session.MessagePublishThread.Start();
			}
		}

		/// <summary>
		/// The terminate request goes out only when connected and not already stopping, and blocks
		/// for up to 10 seconds for an IpcTerminateAck; its result is only logged and
		/// StopConnection runs either way.
		/// </summary>
		public void Stop(InstallHelperSession session, bool sendTerminationMessage)
		{
			FuelLog.Info($"Stopping IPC session");
			if (sendTerminationMessage && session.IsConnected && !session.IsShuttingDown)
			{
				FuelLog.Info("Requesting termination from IPC");
				var terminateResult = SendAndWaitForNextAsync<IpcTerminateAck>(session, new IpcTerminate(this),
						TimeSpan.FromSeconds(10))
					.GetAwaiter().GetResult();

				FuelLog.Info($"IPC terminate response result", new
				{
					result = terminateResult.Result
				});
			}

			StopConnection(session);
		}

		/// <summary>
		/// Restart can run on the receive thread itself, through WrapConnectionPolicy around
		/// TryRead, so that thread is never joined.
		/// </summary>
		public void Restart(InstallHelperSession session)
		{
			FuelLog.Info("Restarting session", new {session?.PipeId, session?.ProcessId, session?.SessionId});
			StopConnection(session);
			// The old threads end once they see the shutdown; the new connection gets its own
			foreach (var thread in new[] {session.ListenLoopThread, session.MessagePublishThread})
			{
				if (thread != null && thread != Thread.CurrentThread)
				{
					thread.Join();
				}
			}
			// Cleared only after the old loops have exited; if it were cleared earlier, they would
			// see it false and keep running alongside the new threads.
			session.IsShuttingDown = false;
			StartConnection(session);
			if (session.StatusAfterLaunch == LaunchResult.EStatus.SUCCESS)
			{
				StartThreads(session);
			}
		}

		/// <summary>
		/// IsShuttingDown makes this run once per connection; setting it first is what makes both
		/// loops' ShouldContinueListenThread return false.
		/// </summary>
		private void StopConnection(InstallHelperSession session)
		{
			if (session.IsShuttingDown)
			{
				return;
			}

			FuelLog.Info("Stopping session", new {session?.PipeId, session?.ProcessId, session?.SessionId});
			session.IsShuttingDown = true;
			session.IpcServer?.Dispose();
			session.IpcServer = null;

			// The watch is started without awaiting; ProcessId is -1 when the launch produced no
			// process, so nothing is watched.
			if (session.ProcessId > 0)
			{
				Task.Run(() => WatchForTerminationAsync(session));
			}
		}

		/// <summary>
		/// Reuses the previous session object when given one, so references that callers hold stay
		/// valid, and generates a fresh pipe name each time. It holds SendLock so Send cannot write
		/// to a half-built IpcServer. The helper is launched with the pipe name first, then the
		/// server pipe is opened and waited on.
		/// </summary>
		private InstallHelperSession StartConnection(InstallHelperSession previousSession = null)
		{
			FuelLog.Info("Starting session",
					new {previousSession?.PipeId, previousSession?.ProcessId, previousSession?.SessionId});

			var session = previousSession ?? new InstallHelperSession();

			lock (session.SendLock)
			{
				session.PipeId = "FuelHelper_" + Guid.NewGuid();
				session.IpcServer = null;

				// The LaunchResult is disposed at the end of this block, so the process id and
				// status are copied into the session before then.
				using (var result = LaunchHelperApp(session.PipeId))
				{
					try
					{
						session.IpcServer = new AsyncBufferedIPC(IPCType.Server, session.PipeId, true);
					}
					catch
					{
						_metrics.AddCounter(nameof(InstallHelperIpcController), "IpcInitFailed");
						FuelLog.Error("Couldn't open server pipe");
						throw;
					}

					session.ProcessId = result.Process?.Id ?? -1;
					session.StatusAfterLaunch = result.Status;
					if (session.StatusAfterLaunch != LaunchResult.EStatus.SUCCESS)
					{
						FuelLog.Error("Failed to launch helper app",
							new {launchStatus = result.Status});
						session.IpcServer.Dispose();
						session.IpcServer = null;
						return session;
					}

					// Kick off the process uptime tracker
					session.UptimeStopwatch.Start();

					if (!session.IpcServer.Wait(WAIT_TIMEOUT_MS))
					{
						_metrics.AddCounter(nameof(InstallHelperIpcController), "IpcInitTimeout");
						session.IpcServer.Dispose();
						session.IpcServer = null;
						// Comparing with false also skips the kill when result.Process is null.
						if (result.Process?.HasExited == false)
						{
							result.Process.Kill();
						}
						throw new Exception("Couldn't connect IPC (timeout)");
					}

					session.IsConnected = true;
				}
			}

			FuelLog.Info("Process started", new {session.StatusAfterLaunch, session.ProcessId});
			return session;
		}

		/// <summary>
		/// Returns false without writing during shutdown; otherwise true unless the write still
		/// failed after the retry. IpcTerminate is flagged before writing, so a pipe error caused
		/// by the helper exiting does not trigger a restart.
		/// </summary>
		public bool Send(InstallHelperSession session, ControllerIpcMessage msg)
		{
			if (session.IsTerminationRequested)
			{
				FuelLog.Warn("Sending messages after termination request");
			}

			if (session.IsShuttingDown)
			{
				FuelLog.Error("Sending messages during shutdown");
				return false;
			}

			if (msg is IpcTerminate)
			{
				session.IsTerminationRequested = true;
			}

			bool sendSucceeded;
			lock (session.SendLock)
			{
				FuelLog.Info($"Sending InstallHelper command", new {msgType = msg.GetType()});
				// Retry, reset pipe and connect again when writes fail
				WrapConnectionPolicy(() =>
				{
					// session.IpcServer is read each time the lambda runs, so a retry after
					// Restart writes to the new pipe.
					session.IpcServer.Write(msg.GetBytes());
					return true;
				}, session, out sendSucceeded);
			}

			return sendSucceeded;
		}

		/// <summary>
		/// Resolves with the first THelperMessage on the hub that passes the filter, which need not
		/// be the reply to this request. A failed Send is not reported directly; it surfaces as a
		/// timeout or as a lost connection.
		/// </summary>
		public Task<SendAndWaitResponse<THelperMessage>>
			SendAndWaitForNextAsync<THelperMessage>(InstallHelperSession session, ControllerIpcMessage sendMessage, TimeSpan timeout,
				Func<THelperMessage, bool> messageFilterFunc = null) where THelperMessage : InstallHelperIpcMessage
		{
			var ret = new SendAndWaitResponse<THelperMessage>();
			var sw = new Stopwatch();
			sw.Start();
			FuelLog.Info($"Sending IPC message", new {msgType = sendMessage.GetType()});

			var filterFunc = messageFilterFunc ?? (m => true);

			// Replay buffers the single reply so it still reaches the subscriber created by ToTask
			// after Send has run.
			var reply = Observable.Create<THelperMessage>(o =>
				{
					return new ScopedTinyMsgListener<THelperMessage>(session.Hub, r =>
					{
						o.OnNext(r);
						o.OnCompleted();
					}, filterFunc);
				}).Replay();
			// Listen before sending, so that a reply that comes at once is not missed
			var listening = reply.Connect();

			Send(session, sendMessage);
			FuelLog.Info($"Waiting to receive IPC message", new {msgType = typeof(THelperMessage)});

			// TimeSpan.Zero waits for the reply however long it takes
			return (timeout == TimeSpan.Zero ? reply : reply.Timeout(timeout))
				.Catch<THelperMessage, TimeoutException>(ex =>
				{
					FuelLog.Warn(ex, "Encountered Timeout during ipc request.");
					_metrics.AddCounter(nameof(InstallHelperIpcController), "IpcMsgTimeout");
					ret.Result = SendAndWaitResponse<THelperMessage>.EResult.Failure_Timeout;
					return Observable.Return<THelperMessage>(null);
				})
				.DefaultIfEmpty()
				.Select(result =>
				{
					sw.Stop();
					ret.Message = result;
					// Example: a timeout while still connected stays Failure_Timeout; a timeout
					// after the pipe was lost is overwritten with Failure_LostConnection.
					if (ret.Message == null && !session.IsConnected)
					{
						ret.Result = SendAndWaitResponse<THelperMessage>.EResult.Failure_LostConnection;
						_metrics.AddCounter(nameof(InstallHelperIpcController), "IpcLostConnection");
					}
					if (ret.Result == SendAndWaitResponse<THelperMessage>.EResult.Success)
					{
						FuelLog.Info($"Response result successful",
								new {responseTime = sw.Elapsed.TotalSeconds});
					}
					else
					{
						FuelLog.Error($"Response result (failure)",
								new {result = ret.Result, responseTime = sw.Elapsed.TotalSeconds});
					}

					return ret;
				})
				.Finally(listening.Dispose)
				.ToTask();
		}

		/// <summary>
		/// Polls every 100 ms for up to FORCE_CLOSE_AFTER_MS, about 300 checks. Any exception from
		/// GetProcessById counts as exited. ProcessId is cleared only if it still equals the
		/// watched id.
		/// </summary>
		public async Task WatchForTerminationAsync(InstallHelperSession session)
		{
			// A restart gives the session a new process while this one is still being watched
			var processId = session.ProcessId;
			if (processId > 0)
			{
				var sw = new Stopwatch();
				sw.Start();
				var exited = false;
				while (sw.ElapsedMilliseconds < FORCE_CLOSE_AFTER_MS)
				{
					try
					{
						using (var process = Process.GetProcessById(processId))
						{
							if (process.HasExited)
							{
								exited = true;
								break;
							}
						}
					}
					catch
					{
						exited = true;
						break;
					}
					await Task.Delay(100);
				}

				if (!exited)
				{
					FuelLog.Error("Helper process still running after attempted termination");
					_metrics.AddCounter(nameof(InstallHelperIpcController), "ProcessTerminateFailed");
				}
				else if (session.ProcessId == processId)
				{
					session.ProcessId = -1;
				}
			}
		}

		/// <summary>
		/// The pipe name, dev-mode flag and application-data location are passed as arguments so
		/// that the helper can connect as the pipe client.
		/// </summary>
		private LaunchResult LaunchHelperApp(string pipeId)
		{
			FuelLog.Info("Starting helper process", new {pipeId, devMode = _osDriver.IsDevMode});
			var installHelperArgs = new TwitchInstallHelperArg
			{
				DevMode = _osDriver.IsDevMode,
				AppDataLocationOverride = _osDriver.EnvironmentApplicationData,
				IpcPipeName = pipeId
			};
			return _processLauncher.LaunchProcess(
				"Helper App",
				null,
				Path.Combine(Assembly.GetExecutingAssembly().Location, _pathResolver.GameInstallHelperPath),
				installHelperArgs.Args,
				false, new[] {0}, null, ELaunchUAC.RUN_WITH_CURRENT_PRIVS__THIS_ALLOWS_ELEVATION, false, !_osDriver.IsDevMode);
		}

		/// <summary>
		/// One retry, after 2 seconds, on IOException. Before it, unless termination was requested,
		/// the connection is restarted, and a failed relaunch throws into the catch below. Example:
		/// Write throws IOException, Restart succeeds, and after 2 seconds the write is retried on
		/// the new pipe. When termination was requested, the retry still runs, on the existing
		/// pipe.
		/// </summary>
		private TRet WrapConnectionPolicy<TRet>(Func<TRet> lambda, InstallHelperSession session, out bool succeeded)
		{
			succeeded = true;

			try
			{
				return Policy
					.Handle<IOException>()
					.WaitAndRetry(1, i => TimeSpan.FromSeconds(2),
						(e, ts) =>
						{
							// RETRY Policy
							if (session.IsTerminationRequested)
							{
								// We're shutting down anyway
								return;
							}

							// Oops, try to reconnect
							session.IsConnected = false;
							FuelLog.Error(e,
								"IPC pipe unexpectedly closed, attempting to relaunch helper exe");
							_metrics.AddCounter(nameof(InstallHelperIpcController), "IpcPipeClosedRecoverable");
							Restart(session);
							if (session.StatusAfterLaunch != LaunchResult.EStatus.SUCCESS)
							{
								FuelLog.Error("Failed to launch helper app",
									new
									{
										launchStatus = session.StatusAfterLaunch
									});
								throw new Exception("Couldn't launch helper app");
							}
						})
					.Execute(lambda);
			}
			catch (Exception e)
			{
				// Any exception reaches here, including a second IOException or a non-IO one;
				// callers get default(TRet) and succeeded false.
				succeeded = false;

				if (session.IsTerminationRequested)
				{
					// If we're in shutdown mode, just return
					return default(TRet);
				}

				FuelLog.Error(e, $"Lost IPC connection",
					new
					{
						session.PipeId,
						uptime = session.UptimeStopwatch.Elapsed.TotalSeconds
					});

				session.IsConnected = false;
				return default(TRet);
			}
		}

		private bool ShouldContinueListenThread(InstallHelperSession session)
		{
			return !session.IsShuttingDown;
		}

		/// <summary>
		/// Keeps draining after shutdown begins and stops only when the queue is empty and the
		/// session is shutting down. A subscriber's exception is logged so that it cannot end the
		/// loop.
		/// </summary>
		private void PublishIncomingMessagesThreadLoop(InstallHelperSession session)
		{
			FuelLog.Info("Entering message publish loop");
			while (!_incomingMessageQueue.IsEmpty || ShouldContinueListenThread(session))
			{
				if (!_incomingMessageQueue.TryDequeue(out var result))
				{
					Thread.Sleep(100); //let's not eat a lot of cpu cycles while waiting for messages to be queued.
					continue;
				}

				try
				{
					session.Hub.Publish(result);
				}
				catch (Exception e)
				{
					FuelLog.Error(e, "Exception during publishing of IPC message");
				}
			}

			FuelLog.Info("Exiting message publish loop");
		}

		/// <summary>
		/// An unexpected disconnect seen by the pipe sets a flag and stops the pipe; the next pass
		/// publishes InstallHelperTotalFailure and exits with no restart. A read failure goes
		/// through WrapConnectionPolicy, which may restart the connection on this very thread, so
		/// StartThreads and Restart skip the current thread.
		/// </summary>
		private void ReceiveThreadLoop(InstallHelperSession session)
		{
			var uptime = new Stopwatch();
			uptime.Start();
			FuelLog.Info("Entering IPC receive loop");

			var unexpectedDisconnection = false;

			session.IpcServer.OnUnexpectedDisconnectCallback = () =>
			{
				if (!session.IsTerminationRequested)
				{
					unexpectedDisconnection = true;
					session.IpcServer.Stop();
				}
			};

			while (ShouldContinueListenThread(session))
			{
				if (unexpectedDisconnection)
				{
					FuelLog.Error("IPC pipe unexpectedly closed.");
					_metrics.AddCounter(nameof(InstallHelperIpcController), "IpcPipeClosedUnrecoverable");
					session.Hub.Publish(new InstallHelperTotalFailure());
					break;
				}
				// While disconnected, for example during a restart, it waits rather than reading
				// from a null server.
				if (!session.IsConnected)
				{
					Thread.Sleep(100);
					continue;
				}

				var bytes = WrapConnectionPolicy(() => session.IpcServer.TryRead(), session, out var readSucceeded);

				if (!readSucceeded)
				{
					FuelLog.Warn("read not successful, terminating receive loop");
					break;
				}
				else if (bytes == null)
				{
					// Nothing to read
					Thread.Sleep(10);
				}
				else
				{
					FuelLog.Debug("Received message", new {bytesLen = bytes.Length});

					try
					{
						var message = IpcMessage.Decode(this, bytes);
						if (message is IpcGameInstallUpdateProgressUpdate)
						{
							FuelLog.Debug("Decoded message, enqueuing for publish (IpcGameInstallUpdateProgressUpdate)");
						}
						else
						{
							FuelLog.Info("Decoded message, enqueuing for publish", new {msgType = message.GetType()});
						}

						// Session is marked JsonIgnore and does not cross the pipe, so it is
						// attached here for subscribers.
						message.Session = session;
						_incomingMessageQueue.Enqueue(message);
					}
					catch (Exception e)
					{
						// A message that can't be decoded is dropped and the loop keeps reading.
						FuelLog.Error(e, "Couldn't decode response message", new {bytesLen = bytes?.Length});
						_metrics.AddCounter(nameof(InstallHelperIpcController), "IpcResponseDecodeFailed");
					}
				}
			}

			FuelLog.Info("Exiting IPC receive loop");
			// When a shutdown is already under way, this call returns at once; after a read
			// failure it starts the shutdown, which lets the publish loop drain and exit.
			StopConnection(session);
		}
	}
}
