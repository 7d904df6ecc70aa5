using System.IO;
using Amazon.Fuel.Common.Utilities;
using Xunit;

namespace Amazon.Fuel.Common.Tests
{
    public class HashingTests
    {
        [Fact]
        public void Sha256OfFileIsKnownDigest()
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "abc");
            Assert.Equal("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", HashingUtil.ComputeHashFromFile(file));
        }
    }
}
