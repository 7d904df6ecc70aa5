/*
 * A disposable metrics timer that can also be stopped explicitly.
 */
using System;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IMetricsTimer : IDisposable
    {
        void Stop();
    }
}
