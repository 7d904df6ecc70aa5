/*
 * Signals that the network is offline; only the constructor that wraps an inner exception sets the
 * message Network offline.
 */
using System;

namespace Amazon.Fuel.Common.Exceptions
{
    public class NetworkOfflineException : Exception
    {
        public NetworkOfflineException() { }

        public NetworkOfflineException(Exception innerException) : base("Network offline", innerException) { }
    }
}
