/*
 * Stand-in for the install helper program, which is not part of this library: started by
 * InstallHelperIpcController with the arguments TwitchInstallHelperArg builds, it connects to the
 * named pipe as the client end and answers the controller's messages. An install or update request
 * gets IpcGameInstallUpdateStarted, then IpcGameInstallUpdateComplete(Succeeded), both for the
 * request's product; IpcTerminate gets IpcTerminateAck. It installs nothing. It exits when the
 * controller closes the pipe, which Stop does once it has the answer, so it never ends while its
 * reader is still waiting on the pipe.
 */
using System;
using System.IO;
using System.Threading;
using Amazon.Fuel.Common.CommandLineParser;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Messages;
using Curse.Tools.IPC;

namespace InstallHelper
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var pipeName = args[Array.IndexOf(args, TwitchInstallHelperArg.IpcPipeNameArg) + 1];
            using (var ipc = new AsyncBufferedIPC(IPCType.Client, pipeName, true))
            {
                if (!ipc.Wait(InstallHelperIpcControllerTimeoutMs))
                {
                    return 1;
                }

                while (true)
                {
                    byte[] bytes;
                    try
                    {
                        bytes = ipc.TryRead();
                    }
                    catch (IOException)
                    {
                        return 0;
                    }

                    if (bytes == null)
                    {
                        Thread.Sleep(10);
                        continue;
                    }

                    var message = IpcMessage.Decode(pipeName, bytes);
                    if (message is IpcTerminate)
                    {
                        // The program ends when the controller, having its answer, closes the pipe
                        ipc.Write(new IpcTerminateAck(pipeName).GetBytes());
                    }
                    if (message is IpcGameInstallUpdateRequest request)
                    {
                        ipc.Write(new IpcGameInstallUpdateStarted(pipeName, request.ProductId, request.IsUpdate).GetBytes());
                        ipc.Write(new IpcGameInstallUpdateComplete(pipeName, EInstallUpdateProductResult.Succeeded,
                            request.ProductId, request.IsUpdate).GetBytes());
                    }
                }
            }
        }

        private const int InstallHelperIpcControllerTimeoutMs = Amazon.Fuel.Common.IPC.InstallHelperIpcController.WAIT_TIMEOUT_MS;
    }
}
