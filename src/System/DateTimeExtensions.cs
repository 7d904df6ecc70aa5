/*
 * Converts a DateTimeOffset to milliseconds since the Unix epoch.
 */
namespace System
{
	/// <summary>
	/// Extension class for .NET's DateTime class.
	/// </summary>
	public static class DateTimeExtensions
	{
		/// <summary>
		/// Converts the given <see cref="DateTimeOffset"/> instance to its
		/// equivelent Unix time representation.
		/// </summary>
		/// <param name="dt">The <see cref="DateTimeOffset"/> instance.</param>
		/// <returns>The instance's equivalent Unix time.</returns>
		public static long ToUnixTime(this DateTimeOffset dt)
		{
			var oldTime = new DateTimeOffset(1970, 1, 1, 0, 0, 0, 0, TimeSpan.Zero);
			// Subtracting DateTimeOffsets compares UTC instants, so dt's own offset does not
			// matter; one second after the epoch gives 1000, not 1.
			return Convert.ToInt64((dt - oldTime).TotalMilliseconds);
		}
	}
}
