/*
 * A scope of metrics under one source.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public interface IMetricScope
    {
    }
}
