/*
 * Records metadata kept beside an install: the last known latest version, its timestamp and the
 * last play time. These are persisted as strings, with unmapped DateTime views converted by
 * DbUtil.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Amazon.Fuel.Common.Configuration;

namespace Amazon.Fuel.Common.Contracts
{
	public class GameInstallMetadataInfo : PersistentEntry
	{
		/// <summary>
		/// This is not stored. Reads and writes go through LastKnownLatestVersionTimestamp, with
		/// DateTime.MinValue or an empty string as the fallback values.
		/// </summary>
		[NotMapped]
		public DateTime LastKnownLatestVersionTimestampAsDateTime
		{
			get { return DbUtil.FromNormalizedDateTimeString(LastKnownLatestVersionTimestamp, false, ex => DateTime.MinValue); }
			set { LastKnownLatestVersionTimestamp = DbUtil.ToNormalizedDateTimeString(value, ex => ""); }
		}
		[NotMapped]
		public DateTime LastPlayedAsDateTime
		{
			get { return DbUtil.FromNormalizedDateTimeString(LastPlayed, true, ex => DateTime.MinValue); }
			set { LastPlayed = DbUtil.ToNormalizedDateTimeString(value, ex => ""); }
		}
		
		public override string Type => "installMetadata";
		public override string StorageContext => "GameInstallMetadataInfo";

		/// <summary>
		/// A new ProductId is built from the inherited Id on each access.
		/// </summary>
		public ProductId ProductId => new ProductId(Id);
		public string LastKnownLatestVersion { get; set; } = "";
		public string LastKnownLatestVersionTimestamp { get; set; } = "0001-01-01 00:00:00";
		public string LastPlayed { get; set; } = "0001-01-01 00:00:00";
	}
}
