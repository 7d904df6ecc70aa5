/*
 * Tests for the hashing, file, command-line and manifest helpers, each one checked against values
 * that can be worked out by hand. Each test builds its input files in its own temporary folder. It
 * then checks the helper's result against a known digest, an independently computed hash or a
 * hand-counted size or string. For hashing, the tests require the file, string, SHA and
 * block-by-block routes to agree on the same lowercase hex text. They also check the progress
 * values reported while a file is read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Amazon.Fuel.Common.Data;
using Amazon.Fuel.Common.Utilities;
using Tv.Twitch.Fuel.Sds;
using Xunit;

namespace Amazon.Fuel.Common.Tests
{
    public class HashAndFileTests : IDisposable
    {
        /// <summary>
        /// Hex SHA-256 of the three ASCII bytes "abc". Several hashing routes are compared with
        /// this one string, so each must give lowercase hex with no separators.
        /// </summary>
        private const string AbcSha256 = "ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad";
        /// <summary>
        /// xUnit makes a new class instance for each test, so each test gets a fresh folder, which
        /// is removed in Dispose.
        /// </summary>
        private readonly TempFolder _temp = new TempFolder();

        public void Dispose() => _temp.Dispose();

        [Fact]
        public void HashesEqualKnownDigests()
        {
            var file = _temp.File("abc.txt", "abc");
            var progress = new List<long>();
            // The callback packs both of its arguments into one number. For a 3-byte file, read 3
            // and total 3 give 3 * 10 + 3 = 33.
            Assert.Equal(AbcSha256, HashingUtil.ComputeHashFromFile(file, (read, total) => progress.Add(read * 10 + total)));
            Assert.Equal(AbcSha256, ShaUtil.ComputeHash(file));
            Assert.Equal(new long[] { 33 }, progress);
            // The parameterless overload gives 32 hex digits (a 16-byte digest), so it is a
            // different algorithm from the SHA-256 one on the next line.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", "abc".ToHashString());
            Assert.Equal(AbcSha256, "abc".ToHashString("SHA256", Encoding.UTF8));
        }

        [Fact]
        public void LargeFileHashesAcrossBuffersWithProgress()
        {
            // 700 * 1024 = 716800 bytes. Truncating i * 7 to a byte keeps the content from being
            // uniform, so bytes read out of order would change the hash.
            var data = Enumerable.Range(0, 700 * 1024).Select(i => (byte)(i * 7)).ToArray();
            var file = _temp.File("large.bin");
            File.WriteAllBytes(file, data);
            // The expected value comes from the in-memory bytes, not from the file, so it doesn't
            // depend on the file-reading code under test.
            var expected = HashingUtil.ToString(SHA256.Create().ComputeHash(data));
            var progress = new List<long>();

            Assert.Equal(expected, HashingUtil.ComputeHashFromFile(file, (read, total) => progress.Add(read)));
            Assert.Equal(expected, ShaUtil.ComputeHash(file));
            // Three reports of the running count: 524288 (two 256 KiB blocks), then the full
            // 716800 twice. Changing the buffer size or the points where progress is reported
            // changes this list.
            Assert.Equal(new long[] { 2 * 256 * 1024, data.Length, data.Length }, progress);
        }

        [Fact]
        public void FinalizedHashManagerRefusesBlocks()
        {
            using (var manager = new HashManager())
            {
                // Length 2 from offset 1 of "xab" hashes "ab". The task for "c" is awaited before
                // finalizing, so the digest covers "abc" and BytesHashed is 3.
                manager.AddBlock(Encoding.ASCII.GetBytes("xab"), 2, 1);
                manager.AddBlockTask(Encoding.ASCII.GetBytes("c"), 1).Wait();
                manager.FinalizeHash();
                Assert.Equal(AbcSha256, manager.HashValue);
                Assert.Equal(3, manager.BytesHashed);
                Assert.Equal(AbcSha256, HashingUtil.ToString(manager.GetRawHash()));
                // Once finalized, both adding a block and finalizing again throw.
                Assert.Throws<InvalidOperationException>(() => manager.AddBlock(new byte[1], 1));
                Assert.Throws<InvalidOperationException>(() => manager.FinalizeHash());
            }
        }

        [Fact]
        public void LimitedConcurrentExecutionHoldsToItsLimit()
        {
            // Six threads share a limit of two.
            var limit = new LimitedConcurrentExecution(2);
            var running = 0;
            var most = 0;
            var threads = Enumerable.Range(0, 6).Select(i => new Thread(() =>
            {
                using (limit.AquireLock())
                {
                    var now = Interlocked.Increment(ref running);
                    InterlockedMax(ref most, now);
                    // Holding the slot for 50 ms makes the other threads queue up, so the peak
                    // reaches the limit instead of staying at 1.
                    Thread.Sleep(50);
                    Interlocked.Decrement(ref running);
                }
            })).ToList();
            threads.ForEach(t => t.Start());
            threads.ForEach(t => t.Join());
            // A peak of exactly 2 shows both that the limit was never passed and that it was
            // actually reached. Concurrent at 0 shows that every released lock was counted down.
            Assert.Equal(2, most);
            Assert.Equal(0, limit.Concurrent);
        }

        /// <summary>
        /// Raises target to value without a lock. The loop stops once target is already at least
        /// value, or once the compare-exchange finds target unchanged since it was read. If another
        /// thread wrote in between, it rereads and tries again.
        /// </summary>
        private static void InterlockedMax(ref int target, int value)
        {
            int seen;
            while ((seen = target) < value && Interlocked.CompareExchange(ref target, value, seen) != seen)
            {
            }
        }

        [Fact]
        public void BinaryCompareFindsAnyDifference()
        {
            var a = _temp.File("a", "same bytes");
            // Identical content compares equal.
            Assert.True(FileCompareUtil.BinaryCompare(a, _temp.File("b", "same bytes")));
            // A one-byte change of the same length compares unequal.
            Assert.False(FileCompareUtil.BinaryCompare(a, _temp.File("c", "same bytez")));
            // Files that differ only in length also compare unequal.
            Assert.False(FileCompareUtil.BinaryCompare(a, _temp.File("d", "same bytes!")));
        }

        [Fact]
        public void EmptyFoldersGoAndSizesAddUp()
        {
            // "empty" holds only folders, so the whole chain should go. "kept/empty" should go
            // too, but "kept" must stay because it holds a file.
            Directory.CreateDirectory(Path.Combine(_temp.Path, "empty", "nested", "deeper"));
            Directory.CreateDirectory(Path.Combine(_temp.Path, "kept", "empty"));
            File.WriteAllText(Path.Combine(_temp.Path, "kept", "file.txt"), "12345");
            _temp.File("top.txt", "123");

            FileUtilities.DeleteEmptyFolders(_temp.Path);

            Assert.Equal(new[] { "kept" }, Directory.GetDirectories(_temp.Path).Select(Path.GetFileName));
            Assert.Empty(Directory.GetDirectories(Path.Combine(_temp.Path, "kept")));
            // Only file bytes count: 5 from file.txt plus 3 from top.txt gives 8.
            Assert.Equal(8, FileUtilities.CalcDirectorySize(_temp.Path));
            // A folder that doesn't exist gives 0 rather than throwing.
            Assert.Equal(0, FileUtilities.CalcDirectorySize(Path.Combine(_temp.Path, "missing")));
        }

        [Fact]
        public void CommandLineQuotesArgsAsArgv()
        {
            // The expected line shows the rules. Whitespace (tab included) or an empty argument
            // gets wrapped in quotes. Backslashes stay single unless a quote follows. Inner quotes
            // get a backslash. Trailing backslashes are doubled when a closing quote follows. A
            // run of backslashes before a quote doubles, plus one more for the quote: two become
            // five in "quote".
            var argv = new[] { "plain", "two words", "", "tab\there", "say \"hi\"", "C:\\path\\file", "ends\\", "space\\ ends\\", "quote\\\\\"x" };
            Assert.Equal("plain \"two words\" \"\" \"tab\there\" \"say \\\"hi\\\"\" C:\\path\\file ends\\ \"space\\ ends\\\\\" quote\\\\\\\\\\\"x",
                CLIUtilities.ArgsToCmdline(argv));
        }

        [Fact]
        public void ManifestGivesExeMetadataMatchingPathLoosely()
        {
            var manifest = new Manifest
            {
                Packages =
                {
                    new Package
                    {
                        Files =
                        {
                            new ManifestFile { Path = "Other.exe", Hash = new Hash { Value = new byte[] { 1 } }, Size = 1 },
                            new ManifestFile { Path = "Redist/VC/Setup.EXE", Hash = new Hash { Value = new byte[] { 0xab, 0x01, 0xff } }, Size = 42 },
                        }
                    }
                }
            };
            // The command differs from the manifest path in case and in separator, yet it must
            // still match Redist/VC/Setup.EXE and not Other.exe.
            var exe = new Executable { Command = "redist\\vc\\setup.exe" };

            var prereq = ManifestUtilities.WrapManifestFileMetadataForExe(manifest, exe);
            Assert.Same(exe, prereq.Exe);
            // The hash bytes 0xab, 0x01, 0xff come out as two lowercase hex digits each, with no
            // separator.
            Assert.Equal("ab01ff", prereq.ExpectedSha);
            Assert.Equal(42, prereq.ExpectedSize);
            // A command with no matching manifest file throws instead of returning empty metadata.
            Assert.Throws<InvalidOperationException>(() => ManifestUtilities.WrapManifestFileMetadataForExe(manifest, new Executable { Command = "missing.exe" }));
        }
    }
}
