/*
 * Protects bytes for storage and reverses that protection.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface ISecureStorageProtectionPolicy
    {
        byte[] ProtectBytes(byte[] unprotectedBytes);
        byte[] UnprotectBytes(byte[] protectedBytes);
    }
}
