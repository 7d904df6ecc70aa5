/*
 * Finds an executable's entry in the first package of a manifest and pairs it with that entry's
 * expected SHA hex string and size. It throws InvalidOperationException when no entry matches.
 */
using System;
using System.Linq;
using Amazon.Fuel.Common.Contracts;
using Amazon.Fuel.Common.Data;
using Amazon.Fuel.Common.Extensions;
using Amazon.Fuel.Logging;
using Tv.Twitch.Fuel.Sds;

namespace Amazon.Fuel.Common.Utilities
{
    public static class ManifestUtilities
    {
        public static PrereqExecutableWithMetadata WrapManifestFileMetadataForExe(Manifest manifest, Executable exe)
        {
            FuelLog.Info("Retrieving sha for exe", new { exe.Command });
            // manifest directory contains normalized paths
            var normalizedExeCmd = exe.Command.Replace('/', '\\');
            // Both paths are compared with backslashes and without regard to case. Only the first
            // package is searched, First() throws if there are no packages, and the earliest match
            // wins when there are duplicates.
            var f = manifest.Packages.First().Files.FirstOrDefault(
                file => string.Equals(file.Path.Replace('/', '\\'), normalizedExeCmd, StringComparison.OrdinalIgnoreCase));
            if (f == null)
            {
                FuelLog.Error("Manifest dictionary does not contain path key", new { exe.Command });
                throw new InvalidOperationException("Manifest dictionary does not contain path key" + " '" + exe.Command + "'");
            }

            return new PrereqExecutableWithMetadata { Exe = exe, ExpectedSha = f.Hash.HexString(), ExpectedSize = f.Size };
        }
    }
}
