/*
 * Stand-in for Curse.Tools.IPC, which no registry here serves: a buffered message channel over a
 * real named pipe. The server end creates the pipe and the client end connects to it; Wait blocks
 * until the connection is made. Write sends one whole message (a 4-byte length, then the bytes). A
 * background reader queues every whole message that arrives, and TryRead hands back the next one,
 * or null when none is waiting. Once the other end goes away, Write and TryRead throw IOException
 * and OnUnexpectedDisconnectCallback runs, unless Stop was called first.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;

namespace Curse.Tools.IPC
{
    public enum IPCType
    {
        Server,
        Client
    }

    public class AsyncBufferedIPC : IDisposable
    {
        private readonly PipeStream _pipe;
        private readonly Task _connectTask;
        private readonly ConcurrentQueue<byte[]> _incoming = new ConcurrentQueue<byte[]>();
        private volatile bool _stopped;
        private volatile bool _broken;
        private int _readerStarted;

        public Action OnUnexpectedDisconnectCallback { get; set; }

        public AsyncBufferedIPC(IPCType type, string pipeName, bool isAsync)
        {
            var options = isAsync ? PipeOptions.Asynchronous : PipeOptions.None;
            if (type == IPCType.Server)
            {
                var server = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, options);
                _pipe = server;
                _connectTask = Task.Factory.FromAsync(server.BeginWaitForConnection, server.EndWaitForConnection, null);
            }
            else
            {
                var client = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut, options);
                _pipe = client;
                _connectTask = Task.Run(() => client.Connect());
            }
        }

        /// <summary>
        /// Waits until the other end has connected, then starts reading; false when it did not
        /// connect within the time.
        /// </summary>
        public bool Wait(int milliseconds)
        {
            try
            {
                if (!_connectTask.Wait(milliseconds))
                {
                    return false;
                }
            }
            catch (AggregateException)
            {
                return false;
            }

            if (Interlocked.Exchange(ref _readerStarted, 1) == 0)
            {
                new Thread(ReadLoop) { IsBackground = true, Name = "AsyncBufferedIPC reader" }.Start();
            }
            return true;
        }

        public void Write(byte[] message)
        {
            ThrowIfBroken();
            try
            {
                var frame = new byte[4 + message.Length];
                BitConverter.GetBytes(message.Length).CopyTo(frame, 0);
                message.CopyTo(frame, 4);
                _pipe.Write(frame, 0, frame.Length);
                _pipe.Flush();
            }
            catch (Exception e) when (!(e is IOException))
            {
                throw new IOException("The pipe is closed", e);
            }
        }

        public byte[] TryRead()
        {
            if (_incoming.TryDequeue(out var message) || _stopped)
            {
                return message;
            }
            ThrowIfBroken();
            return null;
        }

        public void Stop()
        {
            _stopped = true;
            _pipe.Dispose();
        }

        public void Dispose()
        {
            Stop();
        }

        private void ThrowIfBroken()
        {
            if (_broken || _stopped)
            {
                throw new IOException("The pipe is closed");
            }
        }

        private void ReadLoop()
        {
            try
            {
                var header = new byte[4];
                while (ReadExactly(header))
                {
                    var message = new byte[BitConverter.ToInt32(header, 0)];
                    if (!ReadExactly(message))
                    {
                        break;
                    }
                    _incoming.Enqueue(message);
                }
            }
            catch (Exception)
            {
                // A closed or broken pipe ends the reader the same way as the end of the stream.
            }

            if (!_stopped)
            {
                OnUnexpectedDisconnectCallback?.Invoke();
            }
            _broken = true;
        }

        private bool ReadExactly(byte[] buffer)
        {
            var offset = 0;
            while (offset < buffer.Length)
            {
                var read = _pipe.Read(buffer, offset, buffer.Length - offset);
                if (read == 0)
                {
                    return false;
                }
                offset += read;
            }
            return true;
        }
    }
}
