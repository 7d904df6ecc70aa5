/*
 * Computes a SHA-256 hash incrementally. Callers feed blocks with AddBlock, then call FinalizeHash
 * once, after which HashValue (lowercase hex) and GetRawHash are available. After finalizing or
 * disposing, both AddBlock and FinalizeHash throw InvalidOperationException, and Dispose also
 * clears the byte count and results.
 */
using System;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace Amazon.Fuel.Common.Utilities
{
    public class HashManager : Disposable
    {
        private HashAlgorithm _hash;
        private byte[] _rawHash;

        public long BytesHashed { get; private set; }
        public string HashValue { get; private set; }

        public HashManager()
        {
            _hash = new SHA256Managed();
        }


        public int AddBlock(byte[] blockBytes, int count, int startingByte = 0)
        {
            if (_hash == null)
            {
                throw new InvalidOperationException("Cannot AddBlock, hash has already been finalized or disposed.");
            }
            // A null output buffer updates only the hash state. BytesHashed adds the requested
            // count.
            int resultCount = _hash.TransformBlock(blockBytes, startingByte, count, null, 0);
            BytesHashed += count;

            return resultCount;
        }

        /// <summary>
        /// The block runs on the thread pool. Callers must await each task before starting the
        /// next, or blocks may be hashed out of order on the shared hash object.
        /// </summary>
        public Task<int> AddBlockTask(byte[] blockBytes, int count, int startingByte = 0)
        {
            return Task.Run(() =>
            {
                return AddBlock(blockBytes, count, startingByte);
            });
        }

        public void FinalizeHash()
        {
            if (_hash == null)
            {
                throw new InvalidOperationException("Cannot FinalizeHash, hash has already been finalized or disposed.");
            }
            // An empty final block closes the hash without adding data.
            _hash.TransformFinalBlock(new byte[0], 0, 0);
            HashValue = HashingUtil.ToString(_hash.Hash);
            _rawHash = _hash.Hash;
            _hash.Dispose();
            _hash = null;
        }

        public byte[] GetRawHash()
        {
            // Returns a copy, so callers cannot change the stored hash. Before FinalizeHash or
            // after Dispose, _rawHash is null and this throws NullReferenceException.
            var hash = new byte[_rawHash.Length];
            _rawHash.CopyTo(hash, 0);
            return hash;
        }


        protected override void Dispose(bool disposing)
        {
            _hash?.Dispose();
            _hash = null;
            BytesHashed = 0;
            HashValue = null;
            _rawHash = null;
        }
    }
}
