/*
 * Reports the number of bytes received so far as a long.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface ITransferedBytes
    {
        long ReceivedBytes { get; }
    }
}
