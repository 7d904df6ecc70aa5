using System.IO;

namespace Amazon.Fuel.Common.Utilities
{
    public static class FileCompareUtil
    {
        /// <summary>
        /// Performs a byte-wise comparison of two files and determines whether they are identical.
        /// </summary>
        /// <param name="fileA">The first file to compare.</param>
        /// <param name="fileB">The second file to compare.</param>
        /// <returns>True if the files are identical, otherwise false.</returns>
        public static bool BinaryCompare(string fileA, string fileB)
        {
            var fileAInfo = new FileInfo(fileA);
            var fileBInfo = new FileInfo(fileB);
            if (fileAInfo.Length != fileBInfo.Length) return false;

            using (var fsA = fileAInfo.OpenRead())
            using (var fsB = fileBInfo.OpenRead())
            using (var bsA = new BufferedStream(fsA))
            using (var bsB = new BufferedStream(fsB))
            {
                for (long index = 0; index < fileAInfo.Length; index++)
                {
                    if (bsA.ReadByte() != bsB.ReadByte())
                        return false;
                }
            }

            return true;
        }
    }
}
