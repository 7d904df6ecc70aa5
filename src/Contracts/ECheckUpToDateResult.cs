/*
 * The result of checking whether an installed product is up to date.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public enum ECheckUpToDateResult
    {
    }
}
