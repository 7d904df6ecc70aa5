using System;
using System.Collections.Generic;
using System.IO;

namespace Amazon.Fuel.Common.Contracts
{
    [Obsolete("Lucene will be removed")]
    public class GameInstallInfoLuceneDeprecated : PersistentEntry
    {
        public override string Type
        {
            get { return "install"; }
        }

        public override string StorageContext
        {
            get { return "GameInstallInfo"; }
        }

        public bool Installed { get; set; }

        public DateTime InstallDate { get; set; }

        public string InstallVersion { get; set; }

        public string InstallVersionName { get; set; }

        public string InstallDirectory { get; set; }

        /// <summary>
        /// The Games Library Directory that ISN'T the game's installation directory.
        /// For example, a game installed to C:\\Games\\LeagueOfLegends has the library
        /// directory C:\\Games
        /// </summary>
        public string LibraryDirectory
        {
            get
            {
                return Directory.GetParent(InstallDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)).FullName;
            }
        }

        /// <summary>
        /// Last game launch date and time
        /// </summary>
        public DateTime LastPlayed { get; set; }

        public ProductId ProductId
        {
            get
            {
                return new ProductId(Id);

            }
        }

        public string ProductTitle
        {
            get;
            set;
        }

        public List<string> ShortcutLocations
        {
            get;
            set;
        }

        public DateTime LastKnownLatestVersionTimestamp { get; set; } = DateTime.MinValue; // -when was the last build pulled down?

        public const String NOT_CHECKED_VERSION = "<not_checked>";
        public String LastKnownLatestVersion { get; set; } = NOT_CHECKED_VERSION;

        public DateTime LastUpdated { get; set; } = DateTime.MinValue;

        /// <summary>
        /// Assumes the GameInstallInfoLucneDeprecated datatype is only for storing installed game information
        /// </summary>
        /// <returns></returns>
        public GameInstallInfo ToGameInstallInfo()
        {
            return new GameInstallInfo()
            {
                Id = Id,
                LastUpdatedAsDateTime = LastUpdated,
                InstallDateAsDateTime = InstallDate,
                Installed = Installed,
                InstallVersion = InstallVersion,
                InstallVersionName = InstallVersionName,
                InstallDirectory = InstallDirectory,
                ProductTitle = ProductTitle,
                ProductAsin = null
            };
        }
    }
}
