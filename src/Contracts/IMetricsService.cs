/*
 * Collects metrics by source and name: counters and discrete, availability, timer and app-start
 * values, optionally split by one pivot key and value. It also hands out timers and scopes, and
 * FlushQueue pushes out queued data.
 */
using System;
using Clients.Amazon.SushiEel.Model;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IMetricTimerDataPoint : IDisposable
    {
        void Stop();
    }

    public interface IMetricsPlugin : IDisposable
    {
        void FlushQueue();

        void AddCounter(string source, string name, string pivotKey = null, string pivotValue = null);
        void AddDiscreteValue(string source, string name, int value, string pivotKey = null, string pivotValue = null);

        /// <summary>
        /// throttleIntervalInSeconds defaults to 5 * 60 = 300 seconds, the same default
        /// AddThrottledDiscreteValue uses.
        /// </summary>
        void AddAvailabilityValue(string source,
                                  string name,
                                  int value,
                                  string pivotKey              = null,
                                  string pivotValue            = null,
                                  double throttleIntervalInSeconds = 5 * 60);

        void AddThrottledDiscreteValue(string source, string name, int value, double throttleIntervalInSeconds = 5 * 60);

        void AddTimerValue(string source, string name, double value);
        void AddAppStartTimer(string source, string name, string pivotKey = null, string pivotValue = null);

        /// <summary>
        /// The returned IMetricsTimer is disposable, so a using block can bound the timed span.
        /// </summary>
        IMetricsTimer StartTimer(string source, string name);

        IMetricScope CreateScope(string source);

        void SendSushiEelEvent(SushiEelEventData sushiEelEventData);
    }
}
