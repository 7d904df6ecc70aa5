/*
 * Describes one installed game as a persistent entry. Its dates are stored as normalized strings,
 * and unmapped DateTime properties convert to and from them through DbUtil.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using Amazon.Fuel.Common.Configuration;

namespace Amazon.Fuel.Common.Contracts
{
	public class GameInstallInfo : PersistentEntry
	{
		/// <summary>
		/// Trailing separators are trimmed first so GetParent returns the folder above the install.
		/// For example, C:\Games\Foo\ becomes C:\Games\Foo, whose parent is C:\Games. A null
		/// InstallDirectory throws.
		/// </summary>
		public string LibraryDirectory
		{
			get
			{
				return Directory.GetParent(InstallDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)).FullName;
			}
		}
		public ProductId ProductId => new ProductId(Id);
		/// <summary>
		/// NotMapped keeps these DateTime views out of the database mapping, so only the string
		/// columns are stored. The lambdas ignore their argument and supply DateTime.MinValue or an
		/// empty string.
		/// </summary>
		[NotMapped]
		public DateTime LastUpdatedAsDateTime
		{
			get { return DbUtil.FromNormalizedDateTimeString(LastUpdated, false, ex => DateTime.MinValue); }
			set { LastUpdated = DbUtil.ToNormalizedDateTimeString(value, ex => ""); }
		}
		[NotMapped]
		public DateTime InstallDateAsDateTime
		{
			get { return DbUtil.FromNormalizedDateTimeString(InstallDate, true, ex => DateTime.MinValue); }
			set { InstallDate = DbUtil.ToNormalizedDateTimeString(value, ex => ""); }
		}
		
		public override string Type => "install";
		public override string StorageContext => "GameInstallInfo";
		public bool Installed { get; set; }
		public string InstallVersion { get; set; }
		public string InstallVersionName { get; set; }
		public string InstallDirectory { get; set; }
		/// <summary>
		/// These defaults are the text form of DateTime.MinValue, which is also the value the
		/// getters fall back to.
		/// </summary>
		public string InstallDate { get; set; } = "0001-01-01 00:00:00";
		public string LastUpdated { get; set; } = "0001-01-01 00:00:00";
		public string ProductTitle { get; set; }
		public string ProductAsin { get; set; }
	}
}
