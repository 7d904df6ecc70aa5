/*
 * Puts directory creation and file and directory existence checks behind an interface.
 */
using System.IO;

namespace Amazon.Fuel.Common.Contracts
{
    public interface IFileSystemUtilities
    {
        DirectoryInfo CreateDirectory(string dir);
        bool FileExists(string filePath);
        bool DirectoryExists(string filePath);
    }
}
