/*
 * Stand-in for the Tv.Twitch.Fuel.Sds manifest model, which no registry here serves: plain data
 * classes for a download manifest's packages and their files (path, hash bytes, size).
 */
using System.Collections.Generic;

namespace Tv.Twitch.Fuel.Sds
{
    public class Manifest
    {
        public List<Package> Packages { get; set; } = new List<Package>();
    }

    public class Package
    {
        public List<ManifestFile> Files { get; set; } = new List<ManifestFile>();
    }

    public class ManifestFile
    {
        public string Path { get; set; }
        public Hash Hash { get; set; }
        public long Size { get; set; }
    }

    public class Hash
    {
        public byte[] Value { get; set; }
    }
}
