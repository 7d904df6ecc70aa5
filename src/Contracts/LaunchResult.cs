/*
 * The outcome of starting a process: the process, when one was started, and whether the launch
 * succeeded. Disposing it releases the process handle.
 */
using System;
using System.Diagnostics;

namespace Amazon.Fuel.Common.Contracts
{
    public class LaunchResult : IDisposable
    {
        public enum EStatus
        {
            SUCCESS,
            FAILURE
        }

        public Process Process { get; set; }
        public EStatus Status { get; set; }

        public void Dispose()
        {
            Process?.Dispose();
        }
    }
}
