/*
 * Computes SHA-256 digests of files by streaming them through a fixed buffer, with optional
 * progress reports, and formats digests as lowercase hex. ComputeHash chains ComputeHashBytes into
 * ToString; the file is opened for reading and closed before the result is returned.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Amazon.Fuel.Common.Utilities
{
    public static class ShaUtil
    {
        public delegate void FileHashProgressCallback(long bytesRead, long bytesTotal);

        public static string ComputeHash(string file, FileHashProgressCallback ProgressCallback = null)
        {
            return ToString(ComputeHashBytes(file, ProgressCallback));
        }

        public static byte[] ComputeHashBytes(string file, FileHashProgressCallback progressCallback = null)
        {
            using (var fs = File.OpenRead(file))
            {
                using (var sha = new SHA256Managed())
                {
                    // A 1 MiB buffer lets files of any size be hashed without loading them whole
                    // into memory.
                    var buffer = new byte[1048576];

                    var totalBytes = fs.Length;

                    long bytesStreamed = 0;
                    // The first read happens before the loop, so the callback never runs for the
                    // first chunk; an empty file skips the loop and gives the hash of empty input.
                    var bytesRead = fs.Read(buffer, 0, buffer.Length);
                    bytesStreamed += bytesRead;
                    while (bytesRead > 0)
                    {
                        sha.TransformBlock(buffer, 0, bytesRead, null, 0);
                        bytesRead = fs.Read(buffer, 0, buffer.Length);
                        // The callback runs after every later read, including the final zero-byte
                        // read, so a 2.5 MiB file reports 2 MiB, then 2.5 MiB, then 2.5 MiB again.
                        bytesStreamed += bytesRead;
                        if (progressCallback != null)
                        {
                            progressCallback(bytesStreamed, totalBytes);
                        }
                    }

                    // Finishes the digest with no extra bytes; sha.Hash can only be read after
                    // this call.
                    sha.TransformFinalBlock(buffer, 0, 0);

                    // Copies the digest into a new array before the hash object is disposed.
                    var ret = new byte[sha.Hash.Length];
                    sha.Hash.CopyTo(ret, 0);
                    return ret;
                }
            }
        }

        public static string ToString(byte[] hash)
        {
            // BitConverter gives pairs like AB-01, so the dashes are removed and the letters
            // lowercased; a 32-byte SHA-256 digest becomes 64 hex characters.
            return BitConverter.ToString(hash).Replace("-", string.Empty).ToLower();
        }
    }
}
