/*
 * Pairs a prerequisite executable with the SHA string it should match.
 */
using Amazon.Fuel.Common.Data;

namespace Amazon.Fuel.Common.Contracts
{
    public class PrereqExecutableWithSha
    {
        public Executable Exe;
        public string ExpectedSha;
    }
}
