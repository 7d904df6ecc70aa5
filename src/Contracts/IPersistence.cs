/*
 * Returns the data root path as a string.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface IPersistence
    {
        string DataRoot();
    }
}
