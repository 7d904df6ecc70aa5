using System;
using System.IO;

namespace Amazon.Fuel.Common.Utilities
{

    /// <summary>
    /// Static helpers that prune empty folders, normalize path separators and total the size of a
    /// directory tree.
    /// </summary>
    public static class FileUtilities
    {
        public static void DeleteEmptyFolders(string startLocation)
        {
            foreach (var directory in Directory.GetDirectories(startLocation))
            {
                // Children are pruned first, so a folder that holds only empty folders becomes
                // empty and is deleted in the same pass. startLocation itself is never deleted.
                DeleteEmptyFolders(directory);
                if (Directory.GetFiles(directory).Length == 0 && Directory.GetDirectories(directory).Length == 0)
                {
                    Directory.Delete(directory, false);
                }
            }
        }

        public static string NormalizePath(string path)
        {
            // Rewrites each alternate separator as the platform's primary separator. Where the two
            // separators are the same character, this does nothing.
            return path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
        }

        public static long CalcDirectorySize(string path)
        {
            long total_size = 0;
            // Any exception ends the count early. A failure listing the files returns 0, while a
            // failure partway through returns the partial sum so far.
            try
            {
                var files = Directory.GetFiles(path, "*.*", SearchOption.AllDirectories);
                foreach (var file in files)
                {
                    total_size += new FileInfo(file).Length;
                }
            }
            catch (Exception)
            {
            }

            return total_size;
        }
    }
}
