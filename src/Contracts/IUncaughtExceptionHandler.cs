/*
 * Hands an exception raised elsewhere to unhandled-exception handling.
 */
using System;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IUncaughtExceptionHandler
    {
        void InvokeExternalUnhandledException(object sender, Exception ex);
    }
}
