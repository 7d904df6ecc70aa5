/*
 * Declares a single method, GetId, that returns a string.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface ID
    {
        string GetId();
    }
}
