/*
 * Writes dates for the local stores as invariant "yyyy-MM-dd HH:mm:ss" text and reads them back.
 * A date marked local reads back as local time, any other as UTC. A failure on either side returns
 * whatever the caller's onError gives for the exception.
 */
using System;
using System.Globalization;

namespace Amazon.Fuel.Common.Configuration
{
    public static class DbUtil
    {
        private const string NormalizedDateTimeFormat = "yyyy-MM-dd HH:mm:ss";

        public static string ToNormalizedDateTimeString(DateTime dateTime, Func<Exception, string> onError)
        {
            try
            {
                return dateTime.ToString(NormalizedDateTimeFormat, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                return onError(e);
            }
        }

        public static DateTime FromNormalizedDateTimeString(string text, bool isLocalTime, Func<Exception, DateTime> onError)
        {
            try
            {
                var styles = isLocalTime ? DateTimeStyles.AssumeLocal : DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal;
                return DateTime.ParseExact(text, NormalizedDateTimeFormat, CultureInfo.InvariantCulture, styles);
            }
            catch (Exception e)
            {
                return onError(e);
            }
        }
    }
}
