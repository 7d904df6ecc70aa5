/*
 * Returns the current time through Now() so time reads go through an interface.
 */
using System;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IClock
    {
        DateTime Now();
    }
}
