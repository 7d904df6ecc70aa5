/*
 * Pairs a message's byte form with the settable InstallHelperSession that carries it.
 */
using Amazon.Fuel.Common.IPC;

namespace Amazon.Fuel.Common.Contracts
{
    /// <summary>
    /// Defines that the type in question is an object that can be serialized to a wire format (byte[]) 
    /// and prepares the package so that it can be sent to a target.
    /// </summary>
    public interface IIpcMessage
    {
        byte[] GetBytes();
        InstallHelperSession Session { get; set; }
    }
}
