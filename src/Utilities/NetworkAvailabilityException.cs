using System;

namespace Amazon.Fuel.Common.Utilities
{
    /// <summary>
    /// An exception that carries only a message.
    /// </summary>
    public class NetworkAvailabilityException : Exception
    {
        public NetworkAvailabilityException(string message)
            : base(message)
        {

        }
    }
}
