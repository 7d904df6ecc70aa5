using System;
using System.IO;
using System.Security.Cryptography;
using System.Threading;

namespace Amazon.Fuel.Common.Utilities
{
    public static class HashingUtil
    {
        public delegate void FileHashProgressCallback(long bytesRead, long bytesTotal);
        private static LimitedConcurrentExecution s_limitedConcurrentExecution = new LimitedConcurrentExecution(Environment.ProcessorCount);

        private static HashAlgorithm NewHashAlgorithm()
        {
            return new SHA256Managed();
        }

        public static string ComputeHashFromFile(string file, FileHashProgressCallback ProgressCallback = null)
        {
            return ToString(ComputeHashBytesFromFile(file, ProgressCallback));
        }

        /// <summary>
        /// Computes the SHA-256 hash of the given file.
        /// </summary>
        /// <param name="progressCallback">if set this callback function will be called with the current number of bytes read from the file, 
        /// as well as the number of bytes in the file as a whole. This is provided so that the caller 
        /// may optionally update a progress bar, write to console on progress, or implement some arbitrary progress reporting logic.
        /// </param>
        public static byte[] ComputeHashBytesFromFile(string file, FileHashProgressCallback progressCallback = null)
        {
            using (var fileStream = File.OpenRead(file))
            {
                using (var hashManager = new HashManager())
                {
                    short bufferCount = 2;
                    var bufferSize = 128 * 1024;
                    var bufferLength = bufferCount * bufferSize;
                    var fileLength = fileStream.Length;
                    long bytesRead = 0;

                    var bufferA = new byte[bufferLength];
                    var bufferB = new byte[bufferLength];

                    int read = fileStream.Read(bufferA, 0, bufferA.Length);
                    bytesRead += read;


                    while (read > 0)
                    {
                        var bufferTemp = bufferA;
                        bufferA = bufferB;
                        bufferB = bufferTemp;
                        var readTask = fileStream.ReadAsync(bufferA, 0, bufferA.Length);
                        using (s_limitedConcurrentExecution.AquireLock())
                        {
                            hashManager.AddBlock(bufferB, read);
                            Thread.Yield();
                        }
                        read = readTask.Result;
                        bytesRead += read;

                        if (progressCallback != null)
                        {
                            progressCallback(bytesRead, fileLength);
                        }
                    }

                    using (s_limitedConcurrentExecution.AquireLock())
                    {
                        hashManager.FinalizeHash();
                    }
                    return hashManager.GetRawHash();
                }
            }
        }

        public static string ToString(byte[] hash)
        {
            return BitConverter.ToString(hash).Replace("-", string.Empty).ToLower();
        }
    }
}
