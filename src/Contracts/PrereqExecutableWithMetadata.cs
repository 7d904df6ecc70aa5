/*
 * Adds an expected size to an executable described with a SHA.
 */
namespace Amazon.Fuel.Common.Contracts
{
    public class PrereqExecutableWithMetadata : PrereqExecutableWithSha
    {
        public long ExpectedSize;
    }
}
