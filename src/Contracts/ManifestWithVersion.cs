/*
 * A downloaded manifest together with its version.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public class ManifestWithVersion
    {
    }
}
