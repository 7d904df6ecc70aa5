using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Logging;

namespace Amazon.Fuel.Common.Utilities
{
    /// <summary>
    /// This class provides a utility for executing IElevatedCommands with a settable timeout, so that they may be safely executed
    /// in the main process. This allows daemon flow to bypass the complexity of child registration and process management in the
    /// case where elevation is required.
    /// </summary>
    public class ElevatedCommandRunner<TResponse>
    {
        public class TimeoutException : Exception
        {
        }

        public static async Task<TResponse> ExecuteAsyncWithTimeout(IElevatedCommand<TResponse> cmd, CancellationToken? cancellationToken = null)
        {

            Func<Task<TResponse>> task = cmd.Execute;
            CancellationTokenSource abortToken = new CancellationTokenSource();

            CancellationTokenSource linkedTokenSource = abortToken;
            Stopwatch sw = new Stopwatch();
            sw.Start();

            if (cancellationToken.HasValue)
            {
                linkedTokenSource = CancellationTokenSource.CreateLinkedTokenSource(abortToken.Token, cancellationToken.Value);
            }

            try
            {
                Task<TResponse> cmdTask = Task.Run(task, linkedTokenSource.Token);

                if (cmd.TimeoutMS <= 0 || cmdTask == await Task.WhenAny(cmdTask, Task.Delay(cmd.TimeoutMS, linkedTokenSource.Token)))
                {
                    //The command finished, or at least came back to us saying it did
                    await cmdTask;
                }
                else
                {
                    cmd.Abort();
                    abortToken?.Cancel();
                    // The caller's cancellation ends the wait too: it is no timeout
                    cancellationToken?.ThrowIfCancellationRequested();
                    Serilog.Log.Error($"Command timeout! Command: '{cmd.GetType()}'");
                    throw new TimeoutException();
                }

                sw.Stop();
                FuelLog.Info("Command completed", new { Command = cmd.GetType(), duration = sw.Elapsed.TotalSeconds });
                return await cmdTask;
            }
            finally
            {
                linkedTokenSource.Dispose();
            }
        }

        /// <summary>
        /// Execute the given command, respecting the timeout value for this command. Since the semantics of elevation
        /// are fuzzy, the assumption of this function is that it is ok to try to terminate elevated commands if they are holding
        /// up execution of the current flow.
        /// </summary>
        /// <param name="cmd">The elevated command inteded to execute out-of-process</param>
        /// <param name="wasTimeout">An out parameter stating whether the command failed due to a timeout</param>
        public static TResponse Execute(IElevatedCommand<TResponse> cmd, out bool wasTimeout)
        {
            wasTimeout = false;
            TResponse response;

            try
            {
                response = ExecuteAsyncWithTimeout(cmd).GetAwaiter().GetResult();
            }
            catch (TimeoutException)
            {
                wasTimeout = true;
                response = default(TResponse);
            }

            return response;
        }
    }
}
