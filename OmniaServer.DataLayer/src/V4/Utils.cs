/*
 * Converts between DateTime values and strings. ConvertDateTimeToUTCString writes the UTC time
 * digit by digit into a fixed 24-character buffer with the pattern yyyy-MM-ddTHH:mm:ss.fffZ, using
 * the Write helpers for zero-padded fields. ValidateTime and ConvertTimeStringToNullableDatetime
 * parse text back, the first with the current culture and the second with the invariant culture,
 * reporting failure as false or null.
 */
using System;
using System.Globalization;

namespace OmniaServer.DataLayer.V4
{
    public static class Utils
    {
        public static string ConvertDateTimeToUTCString(DateTime? time)
        {
            // A null input yields null.
            if (!time.HasValue || !(time is DateTime))
                return null;
            // ToUniversalTime treats Local and Unspecified values as local time and shifts them to
            // UTC; Utc values are kept as they are.
            var dateTime = time.Value.ToUniversalTime();
            // Exactly 24 characters: ten for the date, 'T', twelve for hours through milliseconds,
            // and the closing 'Z'.
            var buffer = new char[24];

            Write4Chars(buffer, 0, dateTime.Year);
            buffer[4] = '-';

            Write2Chars(buffer, 5, dateTime.Month);
            buffer[7] = '-';

            Write2Chars(buffer, 8, dateTime.Day);
            buffer[10] = 'T';

            Write2Chars(buffer, 11, dateTime.Hour);
            buffer[13] = ':';

            Write2Chars(buffer, 14, dateTime.Minute);
            buffer[16] = ':';

            Write2Chars(buffer, 17, dateTime.Second);
            buffer[19] = '.';

            Write3Chars(buffer, 20, dateTime.Millisecond);
            buffer[23] = 'Z';

            return new string(buffer);
        }

        /// <summary>
        /// Writes two zero-padded digits, for example 7 becomes '0','7'; values of 0 to 99 fit.
        /// </summary>
        private static void Write2Chars(char[] buffer, int offset, int value)
        {
            buffer[offset++] = (char)('0' + value / 10);
            buffer[offset] = (char)('0' + value % 10);
        }

        /// <summary>
        /// Writes three zero-padded digits, for example 45 becomes '0','4','5'; milliseconds run 0
        /// to 999.
        /// </summary>
        private static void Write3Chars(char[] buffer, int offset, int value)
        {
            buffer[offset++] = (char)('0' + (value / 100));
            buffer[offset++] = (char)('0' + (value / 10 % 10));
            buffer[offset] = (char)('0' + (value % 10));
        }

        /// <summary>
        /// Writes four zero-padded digits; DateTime years run 1 to 9999, so for example 987 becomes
        /// '0','9','8','7'.
        /// </summary>
        private static void Write4Chars(char[] buffer, int offset, int value)
        {
            buffer[offset++] = (char)('0' + (value / 1000));
            buffer[offset++] = (char)('0' + (value / 100 % 10));
            buffer[offset++] = (char)('0' + (value / 10 % 10));
            buffer[offset] = (char)('0' + (value % 10));
        }

        public static bool ValidateTime(string time,out DateTime dtime)
        {
            // A null provider means the current culture; on failure it returns false and dtime
            // holds default(DateTime).
            return DateTime.TryParse(time, null, DateTimeStyles.None, out dtime);
        }

        public static DateTime? ConvertTimeStringToNullableDatetime(string dateTimeUTC)
        {
            if (!String.IsNullOrEmpty(dateTimeUTC)){
                try{
                    // Any parse failure is caught and falls through to null, the same result as
                    // null or empty input.
                    return DateTime.Parse(dateTimeUTC, CultureInfo.InvariantCulture, DateTimeStyles.None);
                }
                catch{}
            }
            return null;
        }
    }
}
