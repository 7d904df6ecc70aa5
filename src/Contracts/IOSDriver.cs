/*
 * Gives the launcher its OS folder locations, library roots and file-permission handling in one
 * place. Only IsDevMode and ApplicationDataOverride are settable; every other path is read-only.
 * Permission work follows one pattern. First, build rule sets with
 * GetAllUsersProtectionAccessRules or GetElevatedProtectionAccessRules. Then pass them to
 * DirectoryHasPermissions or FileHasPermissions to check, or to the Set and
 * CreateDirectoryWithPermissions methods to apply.
 */
using System.Collections.Generic;
using System.Security.AccessControl;

namespace Amazon.Fuel.Common.Contracts
{
    /// <summary>
    /// Defines the accessors used to get common shell folder locations in the OS. 
    /// EnvironmentApplicationData would be the location of %APPDATA% on windows for example.
    /// </summary>
    public interface IOSDriver
    {
        bool IsDevMode { get; set; }
        string[] AllLibraryRoots   { get; }
        string PrimaryLibraryRoot  { get; }
        
        string UserDesktopPath { get; }
        string CommonDesktopPath { get; }

        string CommonStartMenuPath { get; }
        string UserStartMenuPath { get; }
        
        string EnvironmentApplicationData { get; }
        string EnvironmentCommonApplicationData { get; }
        string CurseLogDirectory { get; }
        string AppDataPathFull { get; }
        string SystemDataPathBase { get; }
        string SystemDataPathFull { get; }
        string GameDataPath { get; }
        string CommonGameRemoverPath { get; }       
        string ApplicationDataOverride { get; set; }

        void WipeData();
        bool TryDeleteProtected(string path, bool recurse);

        string GetSecondaryLibraryRoot(string pathRoot);

        bool DirectoryHasAllUsersPermissions(string directory);
        bool FileHasAllUsersPermissions(string file);
        /// <summary>
        /// Both rule builders take isDirectory; pass the same value as the kind of target the rules
        /// will be checked against or applied to.
        /// </summary>
        IEnumerable<FileSystemAccessRule> GetAllUsersProtectionAccessRules(bool isDirectory);
        IEnumerable<FileSystemAccessRule> GetElevatedProtectionAccessRules(bool isDirectory);

        bool DirectoryHasPermissions(string directory, IEnumerable<FileSystemAccessRule> directoryPermissions);
        bool FileHasPermissions(string file, IEnumerable<FileSystemAccessRule> filePermissions);

        /// <summary>
        /// protectPermissionsFromInheritance defaults to true in all three writers, and
        /// overwriteOldPermissions has no default.
        /// </summary>
        void SetPermissionsOnDirectory(string directory, IEnumerable<FileSystemAccessRule> inputDirectoryPermissions, bool overwriteOldPermissions, bool protectPermissionsFromInheritance = true);
        void SetPermissionsOnFile(string filePath, IEnumerable<FileSystemAccessRule> inputDirectoryPermissions, bool overwriteOldPermissions, bool protectPermissionsFromInheritance = true);

        void CreateDirectoryWithPermissions(string directory, IEnumerable<FileSystemAccessRule> directoryPermissions, bool overwriteOldPermissions, bool protectPermissionsFromInheritance = true);
        void InheritParentPermissionsOnDirectory(string directory);

        /// <summary>
        /// FileSystemRights is a flags enum, so one call can check combined rights, such as
        /// FileSystemRights.Read | FileSystemRights.Write.
        /// </summary>
        bool HasPermissions(string path, FileSystemRights rights);

        string DescribePermissions(string path);
    }
}
