/*
 * Event data holding one availability flag, which only the constructor sets because its setter is
 * private.
 */
using System;

namespace Ext.Auth.Map
{
    public class NetworkAvailabilityEventArgs : EventArgs
    {
        public NetworkAvailabilityEventArgs(Boolean isAvailable)
        {
            IsAvailable = isAvailable;
        }

        public Boolean IsAvailable { get; private set; }
    }
}
