using System;
using System.Text;

using Com.Garlabex.Asn1.Runtime;

namespace Com.Garlabex.Asn1.Runtime
{
    /// <summary>
    /// Utility class for working with time-related ASN.1 types.  This
    /// class supports encoding and decoding of TIME, DATE, DATE-TIME,
    /// DURATION and interval types.
    /// </summary>
    public class Asn1TimeUtil
    {
        ///<summary>
        /// Bit definitions to be specified as the flags argument to the
        /// encode/decode methods to support ANY values.  This flag is used
        /// with the  DATE and TIME types.  The YEAR flag only
        /// applies in the context of a DATE-TIME type encoding/decoding.
        /// </summary>
        public const int ANY = 0x8000;

        ///<summary>
        /// Bit definitions to be specified as the flags argument to the
        /// encode/decode methods to define DATE/TIME encoding.  These
        /// bit masks can be combined for form larger intervals.
        /// </summary>
        public const int CENTURY = 0x4000;
        ///<see cref="CENTURY"/>
        public const int YEAR = 0x2000;
        ///<see cref="CENTURY"/>
        public const int MONTH = 0x1000;
        ///<see cref="CENTURY"/>
        public const int WEEK = 0x0800;
        ///<see cref="CENTURY"/>
        public const int DAY = 0x0400;
        ///<see cref="CENTURY"/>
        public const int HOURS = 0x200;
        ///<see cref="CENTURY"/>
        public const int MINUTES = 0x100;
        ///<see cref="CENTURY"/>
        public const int SECONDS = 0x80;
        ///<see cref="CENTURY"/>
        public const int UTC = 0x40;
        ///<see cref="CENTURY"/>
        public const int DIFF = 0x20;
        ///<see cref="CENTURY"/>
        public const int FRACTION = 0x0f;
        ///<see cref="CENTURY"/>
        public const int DURATION = 0x10;

        // DATE-TIME flags.

        /// <summary>DateTime:century only.</summary>
        public const int DT_ANY_CENTURY = 0xC000;  // ANY | CENTURY

        /// <summary>DateTime: to indicate any year.</summary>
        public const int DT_ANY_YEAR = 0xA000;     // ANY | YEAR

        /// <summary>DateTime:to indicate any year and month.</summary>
        public const int DT_ANY_YEAR_MONTH = 0xB000;   // ANY | YEAR | MONTH

        /// <summary>DateTime:to indicate any year, month,and day.</summary>
        public const int DT_ANY_YEAR_MONTH_DAY = 0xB400;  // ANY|YEAR|MONTH|DAY

        /// <summary>DateTime:to indicate any year and day in year.</summary>
        public const int DT_ANY_YEAR_DAY = 0xA400; // ANY|YEAR|DAY

        /// <summary>DateTime:to indicate any year and week.</summary>
        public const int DT_ANY_YEAR_WEEK = 0xA800;        // ANY|YEAR|WEEK

        /// <summary>DateTime:to indicate any year, week, and day in week.</summary>
        public const int DT_ANY_YEAR_WEEK_DAY = 0xAC00;     // ANY|YEAR|WEEK|DAY

        /// <summary>DateTime:century only.</summary>
        public const int DT_CENTURY = 0x4000;      // CENTURY

        /// <summary>DateTime:year.</summary>
        public const int DT_YEAR = 0x2000;         // YEAR

        /// <summary>DateTime:year and month.</summary>
        public const int DT_YEAR_MONTH = 0x3000;       // YEAR|MONTH

        /// <summary>DateTime:year, month, and day.</summary>
        public const int DT_YEAR_MONTH_DAY = 0x3400;      // YEAR|MONTH|DAY

        /// <summary>DateTime:year and day in year.</summary>
        public const int DT_YEAR_DAY = 0x2400;     // YEAR|DAY

        /// <summary>DateTime:year and week.</summary>
        public const int DT_YEAR_WEEK = 0x2800;        // YEAR|WEEK

        /// <summary>DateTime:year, week, and day in week.</summary>
        public const int DT_YEAR_WEEK_DAY = 0x2C00;     // YEAR|WEEK|DAY

        /// <summary>TIME-OF-DAY:full hours.</summary>
        public const int DT_HOURS = 0x0200;        // HOURS

        /// <summary>TIME-OF-DAY:full hours plus UTC.</summary>
        public const int DT_HOURS_UTC = 0x0240;        // HOURS|UTC

        /// <summary>TIME-OF-DAY:full hours plus difference.</summary>
        public const int DT_HOURS_AND_DIFF = 0x0220;       // HOURS|DIFF

        /// <summary> TIME-OF-DAY:full minutes.</summary>
        public const int DT_MINUTES = 0x0300;      // MINUTES

        /// <summary> TIME-OF-DAY:full minutes plus UTC.</summary>
        public const int DT_MINUTES_UTC = 0x0340;      // MINUTES|UTC

        /// <summary> TIME-OF-DAY:full minutes plus difference.</summary>
        public const int DT_MINUTES_AND_DIFF = 0x0320;     // MINUTES|DIFF

        /// <summary> TIME-OF-DAY:full seconds.</summary>
        public const int DT_SECONDS = 0x0380;      // SECONDS

        /// <summary> TIME-OF-DAY:full seconds plus UTC.</summary>
        public const int DT_SECONDS_UTC = 0x03C0;      // SECONDS|UTC

        /// <summary> TIME-OF-DAY:full seconds plus difference.</summary>
        public const int DT_SECONDS_AND_DIFF = 0x03A0;     // SECONDS|DIFF

        /// <summary> TIME-OF-DAY:hours and fraction.</summary>
        public const int DT_HOURS_AND_FRACTION = 0x0203;       // HOURS|HOUR_FRAC

        /// <summary> TIME-OF-DAY:hours, fraction and UTC.</summary>
        public const int DT_HOURS_UTC_AND_FRACTION = 0x0243;       // HOURS|HOUR_FRAC

        /// <summary> TIME-OF-DAY:hours, fraction and difference.</summary>
        public const int DT_HOURS_AND_DIFF_AND_FRACTION = 0x0223;
                                             //HOURS|DIFF|HOUR_FRAC

        /// <summary> TIME-OF-DAY:minutes and fraction.</summary>
        public const int DT_MINUTES_AND_FRACTION = 0x0303;     // MINUTES|MIN_FRAC

        /// <summary> TIME-OF-DAY:minutes, fraction and UTC.</summary>
        public const int DT_MINUTES_UTC_AND_FRACTION = 0x0343;
                                             // MINUTES|MIN_FRAC

        /// <summary>TIME-OF-DAY:minutes, fraction and difference.</summary>
        public const int DT_MINUTES_AND_DIFF_AND_FRACTION = 0x0323;
                                             //MINUTES|DIFF|MIN_FRAC

        /// <summary>TIME-OF-DAY:seconds and fraction.</summary>
        public const int DT_SECONDS_AND_FRACTION = 0x0383;
                                             // SECONDS|SEC_FRAC

        /// <summary> TIME-OF-DAY:seconds, fraction and UTC.</summary>
        public const int DT_SECONDS_UTC_AND_FRACTION = 0x03c3;
                                             // SECONDS|SEC_FRAC

        /// <summary> TIME-OF-DAY:seconds, fraction and difference.</summary>
        public const int DT_SECONDS_AND_DIFF_AND_FRACTION = 0x03a3;
                                             // SECONDS|DIFF|SEC_FRAC

        /// <summary> DATE:year, month, and day.</summary>
        public const int DATE = 0x3400;    // YEAR|MONTH|DAY

        /// <summary>TIME-OF-DAY:hours, minutes, and seconds.</summary>
        public const int TIME_OF_DAY = 0x0380;    // SECONDS

        /// <summary>DATE-TIME:year, month, day, hour, min, and sec.</summary>
        public const int DATE_TIME = 0x3780;   // YEAR|MONTH|DAY|SECONDS

        // Powers of ten used for zero padding and digit counting.
        static readonly int[] PowersOfTen = { 10, 100, 1000, 10000, 100000, 1000000, 10000000, 100000000, 1000000000 };
        // Largest duration field values that are encoded in the short PER form.
        static readonly int[] DurationLimits = { 31, 15, 63, 31, 31, 63, 63, 0x03, 999 };
        // Unit designators of the duration fields.
        static readonly char[] DurationUnits = { 'Y', 'M', 'W', 'D', 'H', 'M', 'S' };


        private sealed class DateParts
        {
            public long Year;
            public int Month;
            public int Day;
        }
        private sealed class TimeParts
        {

            public int Hours;
            public int Minutes;
            public int Seconds;
            public long Fraction;
        }
        private sealed class DiffParts
        {
            public int Hours;
            public int Minutes;
            public bool HasMinutes;
        }


        // Clear zero-valued fields that precede the last field present.
        static bool ClearZeroFields(bool[] exists, long[] values)
        {
            // returns true if any field was cleared
            bool mustEncode = false;
            // The result is true when at least one field was dropped, telling the caller the
            // duration text has to be rebuilt.
            bool ret = false;
            // Scans from the seconds field (index 6) down to years (index 0), so the first present
            // field met is the smallest unit and always stays. Every zero-valued field above it is
            // dropped. Example: "P0Y2DT0H5M" keeps only 2D and 5M.
            for (int i = 6; i >= 0; i--)
            {
                if (mustEncode && exists[i] && values[i] == 0)
                {
                    exists[i] = false;
                    ret = true;
                }
                else if (!mustEncode && exists[i])
                    mustEncode = true;
            }
            return ret;
        }

        /// <summary>
        /// Returns the index of the '+' or '-' that starts a time difference within [start,end), or
        /// -1 when there is none. The search starts after the first 'T' so that the '-' separators
        /// of a date are never taken as a sign.
        /// </summary>
        static int FindDiffStart(string value, int start, int end)
        {
            // first T is considered the start of time
            // + and - are considered start of the diff
            int index = FindChar(value, 'T', start, end);
            if (index < end)
                start = index + 1;
            int signIndex = FindChar(value, '+', start, end);
            if (signIndex == end)
                signIndex = FindChar(value, '-', start, end);

            if (signIndex == end)
                return -1;
            // With no 'T', a sign is accepted only at position start+2 (right after "hh") or when
            // the text contains a ':'. This keeps a bare date such as "2020-01" from being read as
            // a time with a difference.
            if (start != index + 1 && signIndex != start + 2 && FindChar(value, ':', start, end) == end)
                return -1;
            return signIndex;
        }

        /// <summary>
        /// Convert a string into a DER-compliant string.  DER (Distinguished
        /// Encoding Rules) require values of a certain ASN.1 type to be encoded
        /// in one specific DER representation.  This method will convert any
        /// input string to its DER-compliant representation if one exists.
        /// This method uses the DER rules as defined
        /// by the ASN.1 TIME standard, X.680, 37.3.  More information can be
        /// found at http://en.wikipedia.org/wiki/Distinguished_Encoding_Rules.
        /// </summary>
        /// <param name="timeValue">The string to be converted to DER format.
        /// </param>
        /// <returns>The DER-compliant string, or the input value itself if
        /// nothing had to be changed.
        /// </returns>
        public static string ConvertToDER(string timeValue)
        {
            StringBuilder der = null;
            bool[] exists = null;
            long[] values = null;
            // Each decimal comma becomes a period, because the canonical form allows only '.'. The
            // builder is created only when something changes, so an unchanged input is returned as
            // the same string instance.
            int pos = timeValue.IndexOf(',');
            if (pos >= 0)
            {
                der = new StringBuilder(timeValue);
                do
                {
                    der[pos] = '.';
                    pos = timeValue.IndexOf(',', pos + 1);
                } while (pos >= 0);
            }
            int durStart;
            int timeStart = -1;
            int diffStart = -1;
            int secondDiffStart = -1;
            int end = timeValue.Length;
            // A recurring value "R[n]/..." begins its first component right after the first '/'.
            if (timeValue[0] == 'R')
                durStart = timeValue.IndexOf('/') + 1;
            else
                durStart = 0;
            // timeStart marks the '/' between the two interval parts, or the string end when there
            // is only one part. tmpTimeStart is one past that '/', or 0 when there is no second
            // part.
            int tmpTimeStart = timeValue.IndexOf('/', durStart) + 1;
            if (tmpTimeStart == 0)
                timeStart = timeValue.Length;
            else
                timeStart = tmpTimeStart - 1;

            // The first part is a duration when a 'P' occurs before timeStart. In that case it has
            // no time difference to normalize.
            bool hasInterval = (timeStart != FindChar(timeValue, 'P', durStart, timeStart));
            if (!hasInterval)
                diffStart = FindDiffStart(timeValue, durStart, timeStart);
            if (tmpTimeStart > 0)
            {
                if (end != FindChar(timeValue, 'P', tmpTimeStart, end))
                {
                    exists = new bool[9];
                    values = new long[9];
                    // The second part is a duration, so its zero fields are dropped and it is
                    // rewritten in place. This happens before the first part is rewritten, so the
                    // first part's rewrite can copy the already-normalized tail.
                    ParsePeriod(timeValue, tmpTimeStart, end, exists, values);
                    if (ClearZeroFields(exists, values))
                    {
                        if (der == null)
                            der = new StringBuilder(timeValue);
                        der.Length = tmpTimeStart;
                        AppendDuration(der, exists, values);
                    }
                }
                else
                    secondDiffStart = FindDiffStart(timeValue, tmpTimeStart, end);
            }

            int timeEnd = timeStart;
            int diffEnd = end;
            if (diffStart != -1)
                timeEnd = FindChar(timeValue, ':', diffStart, timeStart);
            if (secondDiffStart != -1)
                diffEnd = FindChar(timeValue, ':', secondDiffStart, end);
            // When both parts carry a difference and the two match, the second one is redundant
            // and is truncated. sameMinutes compares the minute digits of the two differences, treating a
            // missing ":mm" as "00".
            if (diffStart != -1 && secondDiffStart != -1)
            {
                bool sameMinutes;
                if (timeEnd == timeStart && diffEnd == end)
                    sameMinutes = true;
                else if (timeEnd < timeStart && diffEnd < end)
                    sameMinutes = timeValue[timeEnd + 1] == timeValue[diffEnd + 1] && timeValue[timeEnd + 2] == timeValue[diffEnd + 2];
                else if (timeEnd < timeStart)
                    sameMinutes = '0' == timeValue[timeEnd + 1] && '0' == timeValue[timeEnd + 2];
                else
                    sameMinutes = '0' == timeValue[diffEnd + 1] && '0' == timeValue[diffEnd + 2];
                if (sameMinutes)
                {
                    // Only the sign and the two hour digits are compared here. The minutes were
                    // already compared through sameMinutes.
                    string firstDiff = timeValue.Substring(diffStart, 3);
                    string secondDiff = timeValue.Substring(secondDiffStart, 3);
                    if (firstDiff.Equals(secondDiff))
                    {
                        if (der == null)
                            der = new StringBuilder(timeValue);
                        der.Length = secondDiffStart;
                        secondDiffStart = -1;
                    }
                }
            }
            // remove zero minutes from the second diff
            if (secondDiffStart != -1 && diffEnd < end)
                if (timeValue[(diffEnd) + 1] == '0' && timeValue[(diffEnd) + 2] == '0')
                {
                    if (der == null)
                        der = new StringBuilder(timeValue);
                    der.Remove(diffEnd, 3);
                }

            if (hasInterval)
            {
                if (exists == null)
                {
                    exists = new bool[9];
                    values = new long[9];
                }
                ParsePeriod(timeValue, durStart, timeStart, exists, values);
                if (ClearZeroFields(exists, values))
                {
                    // sbase keeps the text of the second part from before der is truncated, so it
                    // can be appended again after the rebuilt duration. When der is new it is the
                    // input; otherwise it is der's current content, which may already hold a
                    // rewritten tail.
                    string sbase = null;
                    if (der == null)
                    {
                        der = new StringBuilder(timeValue);
                        sbase = timeValue;
                    }
                    else if (tmpTimeStart > 0)
                        sbase = der.ToString();
                    der.Length = durStart;
                    AppendDuration(der, exists, values);
                    if (tmpTimeStart > 0)
                    {
                        der.Append('/');
                        der.Append(sbase.Substring(tmpTimeStart, sbase.Length - tmpTimeStart));
                    }
                }
            }
            else
                if (diffStart != -1 && timeEnd < timeStart && timeValue[(timeEnd) + 1] == '0' && timeValue[(timeEnd) + 2] == '0')
                {
                    if (der == null)
                        der = new StringBuilder(timeValue);
                    der.Remove(timeEnd, 3);
                }

            return der == null ? timeValue : der.ToString();
        }

        /// <summary>
        /// OER decode a date.
        /// </summary>
        /// <param name="source">The buffer containing the encoded ASN.1
        /// type.</param>
        /// <param name="flags">Bitmask used to determine how the date will be
        /// encoded.</param>
        /// <returns>The decoded value in a format as defined in X.680 46.4.
        /// </returns>
        public static string DecodeDate (
          Asn1OerDecodeBuffer source,
          int flags)
        {
            StringBuilder builder = new StringBuilder (EstimateLength (flags));
            DecodeOerDate (source, builder, flags);
            return builder.ToString ();
        }

        /// <summary>
        /// Writes the year or century, week or month, and day, chosen by the flags. Year is padded
        /// to 4 digits, century to 2 with a 'C' suffix, month and week to 2, day of month to 2, day
        /// of year to 3, and day of week is written unpadded.
        /// </summary>
        static void AppendDate (
          StringBuilder builder,
          long year,
          int month,
          int day,
          int flags)
        {
            if ((flags & (YEAR | CENTURY)) != 0)
            {
                // A year above the allowed maximum gets an explicit '+'. A negative year is
                // written as '-' followed by its magnitude.
                int max = ((flags & YEAR) != 0) ? 9999 : 99;
                // In OER, it is possible decode a positive integer longer than MAX 
                // through DecodeIntSigned, so we simply indicate it is positive. 
                if (year > max)
                    builder.Append ('+');
                else if (year < 0)
                {
                    year = -year;
                    builder.Append ('-');
                }
                if ((flags & YEAR) != 0)
                {
                    AppendPadded (builder, year, 4);
                }
                else
                {
                    AppendPadded (builder, year, 2);
                }
                if ((flags & CENTURY) != 0)
                    builder.Append ('C');
            }
            if ((flags & (MONTH | WEEK)) != 0)
            {
                builder.Append ('-');
                if ((flags & WEEK) != 0)
                    builder.Append ('W');
                AppendPadded (builder, month, 2);
            }
            if ((flags & DAY) != 0)
            {
                builder.Append ('-');
                if ((flags & MONTH) != 0)
                {
                    AppendPadded (builder, day, 2);
                }
                else if ((flags & WEEK) == 0)
                {
                    AppendPadded (builder, day, 3);
                }
                else
                {
                    builder.Append (day);
                }
            }
        }

        /// <summary>
        /// OER decode a date-time.
        /// </summary>
        /// <param name="source">The buffer containing the encoded ASN.1
        /// type.</param>
        /// <param name="flags">Bitmask used to determine how the date will be
        /// encoded.</param>
        /// <returns>The decoded value in a format as defined in X.680 46.6.
        /// </returns>
        public static string DecodeDateTime (
          Asn1OerDecodeBuffer source,
          int flags)
        {
            StringBuilder builder = new StringBuilder (EstimateLength (flags));
            DecodeOerDate (source, builder, flags);
            builder.Append ('T');
            DecodeOerTime (source, builder, flags);
            return builder.ToString ();
        }

        /// <summary>
        /// Decode a date in OER.
        /// </summary>
        /// <param name="decoder">The buffer containing the encoded date.</param>
        /// <param name="builder">A StringBuilder to hold the decoded value.</param>
        /// <param name="flags">A bitmask indicating how the date should be
        /// constructed.</param>
        static void DecodeOerDate (
          Asn1OerDecodeBuffer decoder,
          StringBuilder builder,
          int flags)
        {
            long year = 0;
            int month = 0;
            int day = 0;
            // The OER year is always read, even for a month-only or week-only flag set.
            year = decoder.DecodeIntSigned ();
            if ((flags & MONTH) != 0)
            {
                month = (int)decoder.DecodeIntUnsigned (1);
            }
            if ((flags & DAY) != 0)
            {
                day = (int)decoder.DecodeIntUnsigned (1);
            }
            AppendDate (builder, year, month, day, flags);
        }

        /// <summary>
        /// Field order is Y, M, W, D, H, M, S. Index 7 holds the fraction digit count and index 8
        /// the fraction value. Each unit letter is written after the next number, so 'P' opens the
        /// string and the last unit closes it after any fraction. Example: exists Y and S with
        /// values 1 and 5 gives "P1YT5S".
        /// </summary>
        static void AppendDuration (StringBuilder builder, bool[] exists, long[] values)
        {
            // Now that we know what the whole period is, we can write it all.
            bool first = true;
            char unit = 'P';
            for (int i = 0; i < 7; i++)
            {
                if (exists[i])
                {
                    builder.Append (unit);
                    // 'T' goes before the first time field (hours, minutes or seconds) only once.
                    if (i >= 4 && i <= 6 && first)
                    {
                        first = false;
                        builder.Append ('T');
                    }
                    builder.Append (values[i]);
                    unit = DurationUnits[i];
                }
            }
            if (exists[7])
            {
                builder.Append ('.');
                // The fraction is padded to its recorded digit count, so "0.05" keeps the "05" it
                // was given.
                AppendPadded (builder, values[8], (int)values[7]);
            }
            builder.Append (unit);
            return;
        }

        /// <summary>
        /// OER decode a duration.
        /// </summary>
        /// <param name="buffer">The buffer containing the encoded ASN.1
        /// type.</param>
        /// <returns>The decoded value in a format as defined in X.680 46.7.
        /// </returns>
        public static string DecodeDuration (Asn1OerDecodeBuffer buffer)
        {
            StringBuilder builder = new StringBuilder (90);
            DecodeOerDuration (buffer, builder);
            return builder.ToString ();
        }

        /// <summary>
        /// Decode an OER encoded diff component.  This will add the correct
        /// characters to the provided StringBuilder.
        /// </summary>
        /// <param name="decoder">Control buffer used for decoding.</param>
        /// <param name="builder">StringBuilder used for building the string</param>
        static void DecodeOerDiff (
          Asn1OerDecodeBuffer decoder,
          StringBuilder builder)
        {
            // The difference is a signed minute offset in two bytes. Example: -330 becomes
            // "-05:30", and 60 becomes "+01" with no minutes part.
            int diff = (int)decoder.DecodeIntSigned (2);
            int hrs;
            int mins;
            int sign = 0;
            if (diff < 0)
            {
                sign = -1;
                hrs = -diff / 60;
                mins = -diff % 60;
            }
            else
            {
                hrs = diff / 60;
                mins = diff % 60;
            }

            if (sign == 0)
            {
                builder.Append ('+');
            }
            else
            {
                builder.Append ('-');
            }

            if (hrs < 10)
            {
                builder.Append ('0');
            }
            builder.Append (hrs);

            if (mins > 0)
            {
                builder.Append (':');
                if (mins < 10)
                {
                    builder.Append ('0');
                }
                builder.Append (mins);
            }
        }

        static void AppendTime (
          StringBuilder builder,
          int hours,
          int minutes,
          int seconds,
          long fraction,
          int flags)
        {
            AppendPadded (builder, hours, 2);
            if ((flags & MINUTES) != 0)
            {
                builder.Append (':');
                AppendPadded (builder, minutes, 2);
            }
            if ((flags & SECONDS) != 0)
            {
                builder.Append (':');
                AppendPadded (builder, seconds, 2);
            }
            if ((flags & FRACTION) != 0)
            {
                int precision = flags & FRACTION;
                builder.Append ('.');
                AppendPadded (builder, fraction, precision);
            }
            if ((flags & UTC) != 0)
                builder.Append ('Z');
        }

        /// <summary>
        /// Decode a time in OER.
        /// </summary>
        /// <param name="decoder">The buffer containing the encoded ASN.1 type.
        /// </param>
        /// <param name="builder">A StringBuilder to construct the decoded type.
        /// </param>
        /// <param name="flags">A bitmask indicating the encoding of the date.
        /// </param>
        static void DecodeOerTime (
          Asn1OerDecodeBuffer decoder,
          StringBuilder builder,
          int flags)
        {
            // Grab time components from specified values
            int hours;
            int minutes = 0;
            int seconds = 0;
            long fraction = 0;
            hours = (int)decoder.DecodeIntUnsigned (1);

            if ((flags & MINUTES) != 0)
            {
                minutes = (int)decoder.DecodeIntUnsigned (1);
            }
            if ((flags & SECONDS) != 0)
            {
                seconds = (int)decoder.DecodeIntUnsigned (1);
            }

            if ((flags & FRACTION) != 0)
            {
                fraction = decoder.DecodeIntUnsigned ();
            }
            AppendTime (builder, hours, minutes, seconds, fraction, flags);
            // A difference is read only when UTC is not set. The OER encoder writes one whenever
            // DIFF is set, so the flags must not combine UTC with DIFF.
            if ((flags & UTC) == 0 && (flags & DIFF) != 0)
            {
                DecodeOerDiff (decoder, builder);
            }
        }

        /// <summary>
        /// Decode a period in OER.
        /// </summary>
        /// <param name="decoder">The buffer containing the encoded ASN.1 type.
        /// </param>
        /// <param name="result">A StringBuilder to construct the string
        /// representation of the value.</param>
        static void DecodeOerDuration (
          Asn1OerDecodeBuffer decoder,
          StringBuilder result)
        {
            long[] values = new long[9];
            bool[] exists = new bool[9];
            // Read flags
            for (int i = 0; i < 8; i++)
            {
                exists[i] = decoder.DecodeBit ();
            }
            // The fraction value is present exactly when its digit count is, so only 8 presence
            // bits are on the wire.
            exists[8] = exists[7];
            for (int i = 0; i < 9; i++)
            {
                if (exists[i])
                {
                    values[i] = decoder.DecodeIntUnsigned ();
                }
            }
            AppendDuration (result, exists, values);
        }

        /// <summary>
        /// OER decode a DATE.
        /// </summary>
        /// <param name="buffer">The buffer containing the encoded ASN.1 type.
        /// </param>
        /// <param name="flags">Bitmask used to determine how the date will be
        /// encoded.</param>
        /// <returns>The decoded value in a format as defined in 46.4.
        /// </returns>
        public static string DecodeTime (
          Asn1OerDecodeBuffer buffer,
          int flags)
        {
            StringBuilder builder = new StringBuilder (EstimateLength (flags));
            DecodeOerTime (buffer, builder, flags);
            return builder.ToString ();
        }


        // ---- PER Date ----

        /// <summary>
        /// PER decode a DATE.
        /// </summary>
        /// <param name="source">The buffer containing the encoded ASN.1 type.
        /// </param>
        /// <param name="flags">Bitmask used to determine how the date will be
        /// encoded.</param>
        /// <returns>The decoded value in a format as defined in 46.4.
        /// </returns>
        public static string DecodeDate (
          Asn1PerDecodeBuffer source,
          int flags)
        {
            StringBuilder builder = new StringBuilder (EstimateLength (flags));
            DecodePerDate (source, builder, flags);
            return builder.ToString ();
        }

        /// <summary>
        /// PER decode a date.
        /// </summary>
        /// <param name="decoder">The buffer containing the encoded ASN.1 type.
        /// </param>
        /// <param name="builder">A StringBuilder to hold the decoded value.</param>
        /// <param name="flags">A bitmask indicating how the date should be
        /// constructed.</param>
        static void DecodePerDate (Asn1PerDecodeBuffer decoder, StringBuilder builder, int flags)
        {
            long year = 0;
            int month = 0;
            int day = 0;
            if ((flags & YEAR) != 0)
            {
                if ((flags & ANY) != 0)
                    year = Asn1Integer.DecodeValue (decoder);	// properly decodes +/-
                else
                    year = DecodePerYear (decoder);		// conforms to BACnet
            }
            else if ((flags & CENTURY) != 0)
            {
                if ((flags & ANY) != 0)
                    year = Asn1Integer.DecodeValue (decoder);	// properly decodes +/-
                else
                    year = Asn1Integer.DecodeValue (decoder, 0, 99);
            }
            if ((flags & (MONTH | WEEK)) != 0)
            {
                int max = ((flags & MONTH) != 0) ? 12 : 53;
                month = (int)Asn1Integer.DecodeValue (decoder, 1, max);
            }
            if ((flags & DAY) != 0)
            {
                int max = 366;
                if ((flags & MONTH) != 0)
                    max = 31;
                else if ((flags & WEEK) != 0)
                    max = 7;
                day = (int)Asn1Integer.DecodeValue (decoder, 1, max);
            }
            AppendDate (builder, year, month, day, flags);
        }

        // ---- PER DateTime ----

        /// <summary>
        /// PER decode a date-time.
        /// </summary>
        /// <param name="source">The buffer containing the encoded ASN.1 type.
        /// </param>
        /// <param name="flags">Bitmask used to determine how the date will be
        /// encoded.</param>
        /// <returns>The decoded value in a format as defined in 46.6.
        /// </returns>
        public static string DecodeDateTime (
          Asn1PerDecodeBuffer source,
          int flags)
        {
            StringBuilder builder = new StringBuilder (EstimateLength (flags));
            DecodePerDate (source, builder, flags);
            builder.Append ('T');
            DecodePerTime (source, builder, flags);
            return builder.ToString ();
        }

        /// <summary>
        /// Decode a year encoded in PER according to the B.4 ranges.
        /// </summary>
        /// <param name="decoder">The buffer containing the encoded year.</param>
        /// <returns>The decoded year.</returns>
        static long DecodePerYear (Asn1PerDecodeBuffer decoder)
        {
            // B.4 addendum
            int yearType = (int)decoder.DecodeConsWholeNumber (4, "yearType");
            long year;
            switch (yearType)
            {
                case 0:
                    year = Asn1Integer.DecodeValue (decoder, 2005, 2020);
                    break;
                case 1:
                    year = Asn1Integer.DecodeValue (decoder, 2021, 2276);
                    break;
                case 2:
                    year = Asn1Integer.DecodeValue (decoder, 1749, 2004);
                    break;
                case 3:
                    year = Asn1Integer.DecodeValue (decoder);
                    break;
                default:
                    throw new Asn1Exception ("unknown year extension: " + yearType);
            }
            return year;
        }

        static void AppendPadded (
          StringBuilder builder,
          long v,
          int precision)
        {
            // except for obscenely huge years we can take a shortcut
            if (precision == 1 || v > Int32.MaxValue)
            {
                builder.Append (v);
            }
            else
            {
                AppendPadded (builder, (int)v, precision);
            }
        }

        /// <summary>
        /// Left-pads v with zeros to precision digits. Example: v=7 with precision 3 gives "007".
        /// Precision must be between 1 and 10 because of the PowersOfTen lookup, and v is expected
        /// to be non-negative.
        /// </summary>
        static void AppendPadded (
          StringBuilder builder,
          int v,
          int precision)
        {
            if (precision == 1)
            {
                builder.Append (v);
                return;
            }
            int max = PowersOfTen[precision - 2];
            if (v >= max)
            {
                builder.Append (v);
                return;
            }
            for (int i = CountDigits (v); i < precision; i++)
                builder.Append ('0');
            builder.Append (v);
        }

        /// <summary>
        /// Counts decimal digits of a non-negative value. Example: 999 gives 3 and 1000 gives 4.
        /// </summary>
        static int CountDigits (int n)
        {
            if (n < PowersOfTen[PowersOfTen.Length - 1])
            {
                for (int i = 0; i < PowersOfTen.Length; i++)
                {
                    if (n < PowersOfTen[i])
                    {
                        return i + 1;
                    }
                }
            }

            return 10;
        }

        // Return the string length that will be output to match the flags
        static int EstimateLength (int temporalInfo)
        {
            int size = 0;
            if ((temporalInfo & (CENTURY | YEAR | MONTH | WEEK | DAY)) != 0)
            {
                if ((temporalInfo & ANY) != 0)
                    size += 11;	// +/-9999999999
                else if ((temporalInfo & CENTURY) != 0)
                    size += 3;		// xxC
                else if ((temporalInfo & YEAR) != 0)
                    size += 4;		// xxxx
                if ((temporalInfo & MONTH) != 0)
                {
                    size += 3;	// -xx
                    if ((temporalInfo & DAY) != 0)
                        size += 3;	// -xx
                }
                else if ((temporalInfo & WEEK) != 0)
                {
                    size += 4;	// -Wxx
                    if ((temporalInfo & DAY) != 0)
                        size += 2;	// -d
                }
                else if ((temporalInfo & DAY) != 0)
                {
                    size += 4;	// -xxx
                }
            }
            if ((temporalInfo & (HOURS | MINUTES | SECONDS)) != 0)
            {
                if (size > 0)
                    size++;		// T
                if ((temporalInfo & HOURS) != 0)
                {
                    size += 2;	// xx
                }
                if ((temporalInfo & MINUTES) != 0)
                {
                    size += 3;	// :xx
                }
                if ((temporalInfo & SECONDS) != 0)
                {
                    size += 3;	// :xx
                }
                if ((temporalInfo & FRACTION) != 0)
                {
                    size += (temporalInfo & FRACTION) + 1;	// .ddddd
                }
                if ((temporalInfo & UTC) != 0)
                    size++;		// Z
                if ((temporalInfo & DIFF) != 0)
                    size += 6;	// +/-xx:xx
            }
            return size;
        }

        /// <summary>
        /// Decode a period in PER.
        /// </summary>
        /// <param name="decoder">The buffer containing the encoded ASN.1 type.
        /// </param>
        /// <param name="result">A StringBuilder to construct the string
        /// representation of the value.</param>
        static void DecodePerDuration (
          Asn1PerDecodeBuffer decoder,
          StringBuilder result)
        {
            // Each present field is followed by a bit. When the bit is clear, the value fits the
            // short constrained range in DurationLimits (the fraction digit count and value start
            // at 1). When set, it is an unconstrained integer.
            long[] values = new long[9];
            bool[] exists = new bool[9];
            // Read flags
            for (int i = 0; i < 8; i++)
            {
                exists[i] = decoder.DecodeBit ();
            }
            exists[8] = exists[7];
            for (int i = 0; i < 9; i++)
            {
                if (exists[i])
                {
                    // a set bit indicates a value beyond the short form
                    if (decoder.DecodeBit ())
                        values[i] = Asn1Integer.DecodeValue (decoder);
                    else
                        values[i] = Asn1Integer.DecodeValue (decoder, i < 7 ? 0 : 1, DurationLimits[i]);
                }
            }
            AppendDuration (result, exists, values);
        }

        /// <summary>
        /// Decode the recurrence prefix of a recurring duration or interval
        /// in PER.
        /// </summary>
        /// <param name="decoder">The buffer containing the encoded ASN.1 type.
        /// </param>
        /// <param name="result">A StringBuilder to construct the string
        /// representation of the value.</param>
        static void DecodePerRecurrence (
          Asn1PerDecodeBuffer decoder,
          StringBuilder result)
        {
            bool hasCount = decoder.DecodeBit ();
            result.Append ('R');
            if (hasCount)
            {
                long count = Asn1Integer.DecodeValue (decoder);
                result.Append (count);
            }
            result.Append ('/');
        }

        /// <summary>
        /// PER decode a duration.
        /// </summary>
        /// <param name="source">The buffer containing the encoded ASN.1
        /// type.</param>
        /// <param name="recurring">Flag to indicate that this duration is
        /// recurring.</param>
        /// <returns>The decoded value in a format as defined in 46.7.
        /// </returns>
        public static string DecodeDuration (
          Asn1PerDecodeBuffer source,
          bool recurring)
        {
            StringBuilder builder = new StringBuilder (90);
            if (recurring)
                DecodePerRecurrence (source, builder);
            DecodePerDuration (source, builder);
            return builder.ToString ();
        }

        /// <summary>
        /// PER decode an interval with start and end timestamps.
        /// </summary>
        /// <param name="source">The buffer containing the encoded ASN.1
        /// type.</param>
        /// <param name="recurring">Flag to indicate that this interval is
        /// recurring.</param>
        /// <param name="flags">Bitmask used to determine the timestamp
        /// types and encodings used in this interval.</param>
        /// <returns>The decoded value in a format as defined in 46.8.
        /// </returns>
        public static string DecodeIntervalSE (
          Asn1PerDecodeBuffer source,
          bool recurring,
          int flags)
        {
            return DecodePerInterval (source, recurring, flags, flags);
        }

        /// <summary>
        /// PER decode an interval with a start timestamp and a duration.
        /// </summary>
        /// <param name="source">The buffer containing the encoded ASN.1
        /// type.</param>
        /// <param name="recurring">Flag to indicate that this interval is
        /// recurring.</param>
        /// <param name="flags">Bitmask used to determine the timestamp
        /// type and encoding used for the start timestamp in this interval.
        /// </param>
        /// <returns>The decoded value in a format as defined in 46.8.
        /// </returns>
        public static string DecodeIntervalSD (
          Asn1PerDecodeBuffer source,
          bool recurring,
          int flags)
        {
            return DecodePerInterval (source, recurring, flags, DURATION);
        }

        /// <summary>
        /// PER decode an interval with a duration and an end timestamp.
        /// </summary>
        /// <param name="source">The buffer containing the encoded ASN.1
        /// type.</param>
        /// <param name="recurring">Flag to indicate that this interval is
        /// recurring.</param>
        /// <param name="flags">Bitmask used to determine the timestamp
        /// type and encoding used for the end timestamp in this interval.
        /// </param>
        /// <returns>The decoded value in a format as defined in 46.8.
        /// </returns>
        public static string DecodeIntervalDE (
          Asn1PerDecodeBuffer source,
          bool recurring,
          int flags)
        {
            return DecodePerInterval (source, recurring, DURATION, flags);
        }

        static string DecodePerInterval (
          Asn1PerDecodeBuffer decoder,
          bool recurring,
          int startFlags,
          int endFlags)
        {
            StringBuilder result = new StringBuilder ();
            // An interval may have at most one duration part. A duration at both ends is rejected.
            if (((startFlags & endFlags) & DURATION) != 0)
                throw new Asn1Exception (
                  "Incorrect timestamp type (two durations)");
            if (recurring)
            {
                DecodePerRecurrence (decoder, result);
            }
            // The loop decodes the start part and then the end part, writing '/' between them. The
            // order must match EncodePerInterval.
            int temporalInfo = startFlags;
            for (int i = 0; i < 2; i++)
            {
                if ((temporalInfo & DURATION) != 0)
                {
                    DecodePerDuration (decoder, result);
                }
                else
                {
                    if ((temporalInfo & (CENTURY | YEAR | MONTH | WEEK | DAY)) != 0)
                    {
                        DecodePerDate (decoder, result, temporalInfo);
                        if ((temporalInfo & (HOURS | MINUTES | SECONDS)) != 0)
                            result.Append ('T');
                    }
                    if ((temporalInfo & (HOURS | MINUTES | SECONDS)) != 0)
                        DecodePerTime (decoder, result, temporalInfo);
                }
                if (i == 0)
                {
                    result.Append ('/');
                    temporalInfo = endFlags;
                }
            }
            return result.ToString ();
        }

        // Appends the decoded diff in the format +/-hh[:mm]
        static void DecodePerDiff (
          Asn1PerDecodeBuffer decoder,
          StringBuilder builder)
        {
            // A flag that tells us if we have minutes or not
            bool diffMin = decoder.DecodeBit ();

            // Bits representing the sign
            int sign = (int)decoder.DecodeConsWholeNumber (2);

            int hrs = (int)Asn1Integer.DecodeValue (decoder, 0, 15);

            // Extract mins
            int mins = 0;
            if (diffMin)
                mins = (int)Asn1Integer.DecodeValue (decoder, 1, 59);
            if (sign == 0)
                builder.Append ('+');
            else
                builder.Append ('-');
            if (hrs < 10)
                builder.Append ('0');
            builder.Append (hrs);
            if (diffMin)
            {
                builder.Append (':');
                if (mins < 10)
                    builder.Append ('0');
                builder.Append (mins);
            }
        }

        // Appends the time in the format [hh][:mm][:ss][frac][suf]
        static void DecodePerTime (Asn1PerDecodeBuffer decoder, StringBuilder builder, int flag)
        {
            // Extract hours, minutes, seconds, fraction
            int hours;
            int minutes = 0;
            int seconds = 0;
            long fraction = 0;
            // The ranges 0–24 for hours and 0–60 for seconds allow 24:00 and a leap second. They
            // must match EncodePerTime.
            hours = (int)Asn1Integer.DecodeValue (decoder, 0, 24);

            if ((flag & MINUTES) != 0)
                minutes = (int)Asn1Integer.DecodeValue (decoder, 0, 59);
            if ((flag & SECONDS) != 0)
                seconds = (int)Asn1Integer.DecodeValue (decoder, 0, 60);

            if ((flag & FRACTION) != 0)
            {
                // As with durations, a set bit means the fraction is above 999 and is written
                // unconstrained.
                if (decoder.DecodeBit ())
                    fraction = Asn1Integer.DecodeValue (decoder);
                else
                    fraction = Asn1Integer.DecodeValue (decoder, 0, 999);
            }
            AppendTime (builder, hours, minutes, seconds, fraction, flag);
            if ((flag & UTC) == 0 && (flag & DIFF) != 0)
            {
                DecodePerDiff (decoder, builder);
            }
        }

        /// <summary>
        /// PER decode a TIME-OF-DAY.
        /// </summary>
        /// <param name="source">The buffer containing the encoded ASN.1 type.
        /// </param>
        /// <param name="flags">Bitmask used to determine how the date will be
        /// encoded.</param>
        /// <returns>The decoded value in a format as defined in 46.4.
        /// </returns>
        public static string DecodeTime (
          Asn1PerDecodeBuffer source,
          int flags)
        {
            StringBuilder builder = new StringBuilder (EstimateLength (flags));
            DecodePerTime (source, builder, flags);
            return builder.ToString ();
        }

        // finds the first occurrence of chr between <start,end)
        // if chr does not occur, end is returned
        static int FindChar (
          string str,
          char chr,
          int start,
          int end)
        {
            // Searches from start, and a match at or after end counts as absent.
            int ret = str.IndexOf (chr, start);

            if (ret >= end || ret == -1)
                return end;
            else
                return ret;
        }

        /// <summary>
        /// OER encode a DATE.
        /// </summary>
        /// <param name="encoder">Encoding buffer.</param>
        /// <param name="value">DATE value to encode.</param>
        /// <param name="flags">Bitmask used to determine how the date will be
        /// encoded.</param>
        public static void EncodeDate (
          Asn1OerEncodeBuffer encoder,
          string value,
          int flags)
        {
            EncodeOerDate (encoder, value, 0, value.Length, flags);
        }

        /// <summary>
        /// Encode a date in OER.
        /// </summary>
        /// <param name="encoder">The buffer in which the date will be encoded.
        /// </param>
        /// <param name="value">The date to encode.</param>
        /// <param name="start">The start of the date in the string.</param>
        /// <param name="end">The end of the date in the string.</param>
        /// <param name="flags">The bitmask indicating how the date should be
        /// encoded.</param>
        static void EncodeOerDate (
          Asn1OerEncodeBuffer encoder,
          string value,
          int start,
          int end,
          int flags)
        {
            DateParts parts = new DateParts ();
            ParseDate (value, start, end, flags, parts);
            encoder.EncodeIntSigned (parts.Year);
            if ((flags & MONTH) != 0)
            {
                encoder.EncodeIntUnsigned (parts.Month, 1);
            }
            if ((flags & DAY) != 0)
            {
                encoder.EncodeIntUnsigned (parts.Day, 1);
            }
        }

        /// <summary>
        /// OER encode a date-time.
        /// </summary>
        /// <param name="buffer">The buffer in which the date-time will be
        /// encoded.</param>
        /// <param name="value">The value to encode.</param>
        /// <param name="flags">Bitmask used to determine how the date will be
        /// encoded.</param>
        public static void EncodeDateTime (
          Asn1OerEncodeBuffer buffer,
          string value,
          int flags)
        {
            EncodeOerDateTime (buffer, value, 0, value.Length, flags);
        }

        /// <summary>
        /// OER encode a date-time.
        /// </summary>
        /// <param name="encoder">The buffer in which the date-time will be encoded.
        /// </param>
        /// <param name="value">The date-time to encode.</param>
        /// <param name="start">The start of the date-time in the string.
        /// </param>
        /// <param name="end">The end of the date-time in the string.
        /// </param>
        /// <param name="flags">The bitmask indicating how the date-time should be
        /// encoded.</param>
        static void EncodeOerDateTime (
          Asn1OerEncodeBuffer encoder,
          string value,
          int start,
          int end,
          int flags)
        {
            // The date is the text before the first 'T' and the time is the text after it.
            int pos = FindChar (value, 'T', start, end);
            if (pos == end)
                throw new Asn1Exception (
                  "Decoded date-time missing 'T' character");
            EncodeOerDate (encoder, value, start, pos, flags);
            EncodeOerTime (encoder, value, pos + 1, end, flags);
        }

        /// <summary>
        /// OER encode an interval.
        /// </summary>
        /// <param name="encoder">The buffer in which the interval will be encoded.
        /// </param>
        /// <param name="value">The interval to encode.</param>
        /// <param name="start">The start of the interval in the string.
        /// </param>
        /// <param name="end">The end of the interval in the string.
        /// </param>
        static void EncodeOerDuration (
          Asn1OerEncodeBuffer encoder,
          string value,
          int start,
          int end)
        {
            long[] values = new long[9];
            bool[] exists = new bool[9];
            ParsePeriod (value, start, end, exists, values);
            // Write flags
            for (int i = 0; i < 8; i++)
            {
                encoder.EncodeBit (exists[i]);
            }
            for (int i = 0; i < 9; i++)
            {
                if (exists[i])
                {
                    encoder.EncodeIntUnsigned (values[i]);
                }
            }
        }

        /// <summary>
        /// OER encode a duration.
        /// </summary>
        /// <param name="buffer">The buffer in which the duration will be
        /// encoded.</param>
        /// <param name="value">The value to encode.</param>
        public static void EncodeDuration (
          Asn1OerEncodeBuffer buffer,
          string value)
        {
            EncodeOerDuration (buffer, value, 0, value.Length);
        }

        /// <summary>
        /// Encode the diff portion of a date-time or time-of-day in OER.
        /// </summary>
        /// <param name="encoder">The buffer in which the diff will be encoded.
        /// </param>
        /// <param name="value">The diff to encode.</param>
        /// <param name="start">The start of the diff in the string.</param>
        /// <param name="end">The end of the diff  in the string.</param>
        static void EncodeOerDiff (
          Asn1OerEncodeBuffer encoder,
          string value,
          int start,
          int end)
        {
            DiffParts parts = new DiffParts ();
            ParseDiff (value, start, end, parts);

            // The difference becomes signed total minutes. Hours already carry the sign, so the
            // minutes are subtracted when the hours are negative. Example: -05:30 gives -330. With
            // "-00:30", the zero hours lose the sign and the result is +30.
            int diff = parts.Hours * 60;
            // If there are any minutes, we do math to adjust sign
            if (parts.HasMinutes)
            {
                if (parts.Hours < 0)
                    diff -= parts.Minutes;
                else
                    diff += parts.Minutes;
            }
            encoder.EncodeIntSigned (diff, 2);
        }

        /// <summary>
        /// OER encode a time of day.
        /// </summary>
        /// <param name="encoder">The buffer in which the time of day will be
        /// encoded.</param>
        /// <param name="value">The time of day to encode.</param>
        /// <param name="start">The start of the time of day in the string.
        /// </param>
        /// <param name="end">The end of the time of day in the string.
        /// </param>
        /// <param name="flags">The bitmask indicating how the time of day should
        /// be encoded.</param>
        static void EncodeOerTime (
          Asn1OerEncodeBuffer encoder,
          string value,
          int start,
          int end,
          int flags)
        {
            TimeParts parts = new TimeParts ();
            start = ParseTime (value, start, end, flags, parts);

            // Encode values
            encoder.EncodeIntUnsigned (parts.Hours, 1);
            if ((flags & MINUTES) != 0)
            {
                encoder.EncodeIntUnsigned (parts.Minutes, 1);
            }
            if ((flags & SECONDS) != 0)
            {
                encoder.EncodeIntUnsigned (parts.Seconds, 1);
            }
            if ((flags & FRACTION) != 0)
            {
                encoder.EncodeIntUnsigned (parts.Fraction);
            }

            // Unlike the decoder, the encoder ignores UTC here. A value with both UTC and DIFF set
            // would write a difference that DecodeOerTime never reads.
            if ((flags & DIFF) != 0)
            {
                EncodeOerDiff (encoder, value, start, end);
            }
        }

        /// <summary>
        /// OER encode a time-of-day.
        /// </summary>
        /// <param name="buffer">The buffer in which the time-of-day will be
        /// encoded.</param>
        /// <param name="value">The value to encode.</param>
        /// <param name="flags">Bitmask used to determine how the date will be
        /// encoded.</param>
        public static void EncodeTime (
          Asn1OerEncodeBuffer buffer,
          string value,
          int flags)
        {
            EncodeOerTime (buffer, value, 0, value.Length, flags);
        }

        /// <summary>
        /// Encode a year in PER.
        /// </summary>
        /// <param name="encoder">The buffer in which the year will be encoded.
        /// </param>
        /// <param name="year">The year to encode.</param>
        static void EncodePerYear (Asn1PerEncoder encoder, long year)
        {
            // The year buckets must mirror DecodePerYear. Years 2277–9999 and 0–1748 both use
            // selector 3 with an unconstrained integer.
            if (year >= 2005)
            {
                if (year <= 2020)
                {
                    // Range 2005-2020
                    Asn1Integer.EncodeValue (encoder, 0, 0, 3);
                    Asn1Integer.EncodeValue (encoder, year, 2005, 2020);
                }
                else if (year <= 2276)
                {
                    // Range 2021-2276
                    Asn1Integer.EncodeValue (encoder, 1, 0, 3);
                    Asn1Integer.EncodeValue (encoder, year, 2021, 2276);
                }
                else if (year <= 9999)
                {
                    // Range 2277 - 9999
                    Asn1Integer.EncodeValue (encoder, 3, 0, 3);
                    encoder.EncodeInt (year, true, true);
                }
                else
                {
                    throw new Asn1Exception ("Year must be less than 9999");
                }
            }
            else
            {
                if (year >= 1749)
                {
                    // Range 1749 - 2004
                    Asn1Integer.EncodeValue (encoder, 2, 0, 3);
                    Asn1Integer.EncodeValue (encoder, year, 1749, 2004);
                }
                else if (year >= 0)
                {
                    // Range 0 - 1748
                    Asn1Integer.EncodeValue (encoder, 3, 0, 3);
                    encoder.EncodeInt (year, true, true);
                }
                else
                {
                    throw new Asn1Exception ("year must be positive");
                }
            }
        }

        /// <summary>
        /// PER encode a date.
        /// </summary>
        /// <param name="encoder">The buffer in which the date will be
        /// encoded.</param>
        /// <param name="val">The date to encode.</param>
        /// <param name="flags">The bitmask indicating how the date should be
        /// encoded.</param>
        public static void EncodeDate (
          Asn1PerEncoder encoder,
          string val,
          int flags)
        {
            EncodePerDate (encoder, val, 0, val.Length, flags);
        }

        /// <summary>
        /// Encode a date in PER.
        /// </summary>
        /// <param name="encoder">The buffer in which the date will be encoded.
        /// </param>
        /// <param name="value">The date to encode.</param>
        /// <param name="start">The start of the date in the string.</param>
        /// <param name="end">The end of the date in the string.</param>
        /// <param name="flags">The bitmask indicating how the date should be
        /// encoded.</param>
        static void EncodePerDate (
          Asn1PerEncoder encoder,
          string value,
          int start,
          int end,
          int flags)
        {
            DateParts parts = new DateParts ();
            ParseDate (value, start, end, flags, parts);
            // ANY takes precedence, and the signed year is written unconstrained.
            if ((flags & ANY) != 0)
            {
                // full spec for ANY
                encoder.EncodeInt (parts.Year, true, true);
            }
            else if ((flags & CENTURY) != 0)
            {
                // allows for 00 to 99, generally the year is offset by 1900 
                // however we do not want to restrict it
                Asn1Integer.EncodeValue (encoder, parts.Year, 0, 99);
            }
            else if ((flags & YEAR) != 0)
            {
                // From B.4
                EncodePerYear (encoder, parts.Year);
            }
            if ((flags & (MONTH | WEEK)) != 0)
            {
                int max = 53; // weeks in year
                if ((flags & MONTH) != 0)
                    max = 12;	// months in year

                Asn1Integer.EncodeValue (encoder, parts.Month, 1, max);
            }
            if ((flags & DAY) != 0)
            {
                int max = 366;  //daysinyear
                if ((flags & MONTH) != 0)
                    max = 31;	//daysinmonth
                else if ((flags & WEEK) != 0)
                    max = 7;		//daysinweek
                Asn1Integer.EncodeValue (encoder, parts.Day, 1, max);
            }
        }

        /// <summary>
        /// PER encode a date-time.
        /// </summary>
        /// <param name="encoder">The buffer in which the date-time will be encoded.
        /// </param>
        /// <param name="value">The date-time to encode.</param>
        /// <param name="start">The start of the date-time in the string.
        /// </param>
        /// <param name="end">The end of the date-time in the string.
        /// </param>
        /// <param name="flags">The bitmask indicating how the date-time should be
        /// encoded.</param>
        static void EncodePerDateTime (
          Asn1PerEncoder encoder,
          string value,
          int start,
          int end,
          int flags)
        {
            int pos = FindChar (value, 'T', start, end);
            if (pos == end)
                throw new Asn1Exception (
                  "Decoded date-time missing 'T' character");
            EncodePerDate (encoder, value, start, pos, flags);
            EncodePerTime (encoder, value, pos + 1, end, flags);
        }

        /// <summary>
        /// PER encode a date-time.
        /// </summary>
        /// <param name="encoder">The buffer in which the date-time will be
        /// encoded.</param>
        /// <param name="val">The date-time to encode.</param>
        /// <param name="flags">The bitmask indicating how the date-time should
        /// be encoded.</param>
        public static void EncodeDateTime (
          Asn1PerEncoder encoder,
          string val,
          int flags)
        {
            EncodePerDateTime (encoder, val, 0, val.Length, flags);
        }

        /// <summary>
        /// Encode a period in PER.
        /// </summary>
        /// <param name="encoder">The buffer in which the period will be
        /// encoded.</param>
        /// <param name="value">The period to encode.</param>
        /// <param name="start">The start of the period in the string.</param>
        /// <param name="end">The end of the period in the string.</param>
        static void EncodePerDuration (
          Asn1PerEncoder encoder,
          string value,
          int start,
          int end)
        {
            long[] values = new long[9];
            bool[] exists = new bool[9];
            ParsePeriod (value, start, end, exists, values);
            // Write flags
            for (int i = 0; i < 8; i++)
            {
                encoder.EncodeBit (exists[i]);
            }
            for (int i = 0; i < 9; i++)
            {
                if (exists[i])
                {
                    // Values above the short-form limit get the escape bit and are written
                    // unconstrained.
                    bool big = values[i] > DurationLimits[i];
                    encoder.EncodeBit (big);
                    if (big)
                        encoder.EncodeInt (values[i], true, true);
                    else
                        Asn1Integer.EncodeValue (encoder, values[i], i < 7 ? 0 : 1, DurationLimits[i]);
                }
            }
        }

        /// <summary>
        /// PER encode a duration.
        /// </summary>
        /// <param name="encoder">The buffer in which the duration will be
        /// encoded.</param>
        /// <param name="val">The value to encode.</param>
        /// <param name="recurring">Flag to indicate that this duration is
        /// recurring.</param>
        public static void EncodeDuration (
          Asn1PerEncoder encoder,
          string val,
          bool recurring)
        {
            int start = 0;
            if (recurring)
                start = EncodePerRecurrence (encoder, val);
            EncodePerDuration (encoder, val, start, val.Length);
        }

        /// <summary>
        /// Encode the recurrence prefix (R[n]/) of a value in PER.
        /// </summary>
        /// <param name="encoder">The buffer in which the recurrence will be
        /// encoded.</param>
        /// <param name="value">The value holding the recurrence.</param>
        /// <returns>The position following the recurrence prefix.</returns>
        static int EncodePerRecurrence (
          Asn1PerEncoder encoder,
          string value)
        {
            if (value[0] != 'R')
                throw new Asn1Exception ("recurrence must start with 'R'");
            int end = value.Length;
            int pos = FindChar (value, '/', 1, end);
            if (pos == end)
                throw new Asn1Exception ("recurrence must be followed by '/'");
            // A count is present only when digits sit between 'R' and '/'. "R/" encodes just a
            // clear bit.
            if (pos >= 2)
            {
                if (value[1] == '0')
                    throw new Asn1Exception ("recurrence value leading zeros exist");
                int count = ParseInt (value, 1, pos, false);
                encoder.EncodeBit (true);
                encoder.EncodeInt (count, true, true);
            }
            else
            {
                encoder.EncodeBit (false);
            }
            return pos + 1;
        }

        /// <summary>
        /// PER encode an interval with start and end timestamps.
        /// </summary>
        /// <param name="encoder">The buffer in which the interval will be
        /// encoded.</param>
        /// <param name="val">The value to encode.</param>
        /// <param name="recurring">Flag to indicate that this interval is
        /// recurring.</param>
        /// <param name="flags">Bitmask used to determine the timestamp
        /// types and encodings used in this interval.</param>
        public static void EncodeIntervalSE (
          Asn1PerEncoder encoder,
          string val,
          bool recurring,
          int flags)
        {
            EncodePerInterval (encoder, val, recurring, flags, flags);
        }

        /// <summary>
        /// PER encode an interval with a start timestamp and a duration.
        /// </summary>
        /// <param name="encoder">The buffer in which the interval will be
        /// encoded.</param>
        /// <param name="val">The value to encode.</param>
        /// <param name="recurring">Flag to indicate that this interval is
        /// recurring.</param>
        /// <param name="flags">Bitmask used to determine the timestamp
        /// type and encoding used for the start timestamp.</param>
        public static void EncodeIntervalSD (
          Asn1PerEncoder encoder,
          string val,
          bool recurring,
          int flags)
        {
            EncodePerInterval (encoder, val, recurring, flags, DURATION);
        }

        /// <summary>
        /// PER encode an interval with a duration and an end timestamp.
        /// </summary>
        /// <param name="encoder">The buffer in which the interval will be
        /// encoded.</param>
        /// <param name="val">The value to encode.</param>
        /// <param name="recurring">Flag to indicate that this interval is
        /// recurring.</param>
        /// <param name="flags">Bitmask used to determine the timestamp
        /// type and encoding used for the end timestamp.</param>
        public static void EncodeIntervalDE (
          Asn1PerEncoder encoder,
          string val,
          bool recurring,
          int flags)
        {
            EncodePerInterval (encoder, val, recurring, DURATION, flags);
        }

        static void EncodePerInterval (
          Asn1PerEncoder encoder,
          string value,
          bool recurring,
          int startFlags,
          int endFlags)
        {
            int end = value.Length;
            int start = 0;
            if (recurring)
                start = EncodePerRecurrence (encoder, value);
            int separator = FindChar (value, '/', start, end);
            if (separator == end)
                throw new Asn1Exception ("interval must contain '/'");
            // The separator is searched for after any recurrence prefix, so the '/' inside "Rn/"
            // is not taken as the interval split.
            if ((startFlags & endFlags & DURATION) != 0)
                throw new Asn1Exception (
                  "Incorrect timestamp type (two durations)");
            EncodePerTimestamp (encoder, value, start, separator, startFlags);
            EncodePerTimestamp (encoder, value, separator + 1, end, endFlags);
        }

        // Encodes one part of an interval according to its flags
        static void EncodePerTimestamp (
          Asn1PerEncoder encoder,
          string value,
          int start,
          int end,
          int flags)
        {
            if ((flags & DURATION) != 0)
            {
                EncodePerDuration (encoder, value, start, end);
                return;
            }
            // Flags with both date and time bits go through the 'T'-split path. Otherwise the part
            // is a date only or a time only.
            bool hasDate = (flags & (CENTURY | YEAR | MONTH | WEEK | DAY)) != 0;
            bool hasTime = (flags & (HOURS | MINUTES | SECONDS)) != 0;
            if (hasDate && hasTime)
                EncodePerDateTime (encoder, value, start, end, flags);
            else if (hasDate)
                EncodePerDate (encoder, value, start, end, flags);
            else
                EncodePerTime (encoder, value, start, end, flags);
        }

        /// <summary>
        /// Encode a diff in PER.
        /// </summary>
        /// <param name="encoder">The buffer in which the diff will be encoded.
        /// </param>
        /// <param name="value">The diff to encode.</param>
        /// <param name="start">The start of the diff in the string.</param>
        /// <param name="end">The end of the diff in the string.</param>
        static void EncodePerDiff (
          Asn1PerEncoder encoder,
          string value,
          int start,
          int end)
        {
            DiffParts parts = new DiffParts ();
            ParseDiff (value, start, end, parts);

            // Check to see if minutes exist
            encoder.EncodeBit (parts.HasMinutes && parts.Minutes > 0);
            // Sign is explicitly encoded
            encoder.EncodeConsWholeNumber (parts.Hours < 0 ? 1 : 0, 2);

            Asn1Integer.EncodeValue (encoder, parts.Hours > 0 ? parts.Hours : -parts.Hours, 0, 15);
            if (parts.HasMinutes && parts.Minutes > 0)
                Asn1Integer.EncodeValue (encoder, parts.Minutes, 1, 59);
        }

        /// <summary>
        /// Encode a TimeOfDay or a DateTime using the unaligned PER encoding
        /// scheme.
        /// </summary>
        /// <param name="encoder">The buffer in which the time will be encoded.
        /// </param>
        /// <param name="value">The time to encode.</param>
        /// <param name="start">The start of the time in the string.</param>
        /// <param name="end">The end of the time in the string.</param>
        /// <param name="flags">The bitmask indicating how the time should be
        /// encoded.</param>
        static void EncodePerTime (
          Asn1PerEncoder encoder,
          string value,
          int start,
          int end,
          int flags)
        {
            TimeParts parts = new TimeParts ();
            start = ParseTime (value, start, end, flags, parts);

            //  Time 
            Asn1Integer.EncodeValue (encoder, parts.Hours, 0, 24);
            if ((flags & MINUTES) != 0)
            {
                Asn1Integer.EncodeValue (encoder, parts.Minutes, 0, 59);
            }

            if ((flags & SECONDS) != 0)
            {
                Asn1Integer.EncodeValue (encoder, parts.Seconds, 0, 60);
            }

            if ((flags & FRACTION) != 0)
            {
                var big = parts.Fraction > 999;
                encoder.EncodeBit (big);
                if (big)
                    encoder.EncodeInt (parts.Fraction, true, true);
                else
                    Asn1Integer.EncodeValue (encoder, parts.Fraction, 0, 999);
            }

            if ((flags & DIFF) != 0)
            {
                EncodePerDiff (encoder, value, start, end);
            }
        }

        /// <summary>
        /// PER encode a time-of-day.
        /// </summary>
        /// <param name="encoder">The buffer in which the date will be
        /// encoded.</param>
        /// <param name="val">The value to encode.</param>
        /// <param name="flags">Bitmask used to determine how the date will be
        /// encoded.</param>
        public static void EncodeTime (
          Asn1PerEncoder encoder,
          string val,
          int flags)
        {
            EncodePerTime (encoder, val, 0, val.Length, flags);
        }

        /// <summary>
        /// Parse a date string into its respective data fields.
        /// </summary>
        /// <param name="value">The string to parse.</param>
        /// <param name="start">The beginning of our date string.</param>
        /// <param name="end">The end of our date string.</param>
        /// <param name="flags">The bitmask indicating how the string should be
        /// parsed.</param>
        /// <param name="parts">The output data structure to be filled in by the
        /// parser.</param>
        static void ParseDate (
          string value,
          int start,
          int end,
          int flags,
          DateParts parts)
        {
            // The year text runs up to the 'C' suffix, or up to the first '-' (or the end). A
            // leading '+' or '-' is kept only as a sign.
            parts.Year = 0;
            parts.Month = 0;
            parts.Day = 0;
            // Get a char representing sign
            char sign = value[start];
            if (sign == '+' || sign == '-')
            {
                start++;
            }
            else
            {
                sign = '\0';
            }

            int index = end - 1;
            if (value[index] == 'C')
            {
                if ((flags & CENTURY) == 0)
                    throw new Asn1Exception ("invalid year format");
            }
            else
            {
                if ((flags & CENTURY) != 0)
                    throw new Asn1Exception ("invalid year format");

                index = FindChar (value, '-', start, end);
            }
            parts.Year = long.Parse (value.Substring (start, index - start));
            if (sign == '-')
                parts.Year = -parts.Year;
            int length = index - start;
            bool bigYear = (flags & YEAR) != 0;
            int max = bigYear ? 9999 : 99;
            int digits = bigYear ? 4 : 2;
            string typeName = bigYear ? "year" : "century";
            // A year longer than the minimum width must not begin with '0'. Example: "01999" is
            // rejected for YEAR.
            if (length > digits && value[start] == '0')
                throw new Asn1Exception ("year/century value leading zeros exist"); 
            // With ANY, the year must fall outside the normal range, and a value above the maximum
            // needs an explicit sign. Without ANY, it must be unsigned and in range.
            if ((flags & ANY) != 0 && (flags & (YEAR | CENTURY)) != 0)
            {
                if (parts.Year >= 0 && parts.Year <= max)
                    throw new Asn1Exception (
                      "ANY cannot exist with a valid year/century value");

                if (sign == 0 && parts.Year > max)
                    throw new Asn1Exception ("unsigned " + typeName +
                      " value cannot be greater than " + max);
            }
            else
            {
                if (parts.Year < 0)
                    throw new Asn1Exception (
                      "A negative " + typeName + " value requires ANY");

                if (sign == '+')
                    throw new Asn1Exception ("Year/century value cannot specify '+'");

                if (parts.Year > max)
                    throw new Asn1Exception (typeName +
                      " value cannot be greater than " + max);
            }
            if ((flags & (YEAR | CENTURY)) != 0)
            {
                if (length < digits)
                {
                    throw new Asn1Exception (
                      typeName + " must have at least " + digits + " digits");
                }
            }
            // Now handle the month if it is a valid part of the string
            start = index;
            // Skips the 'C' so that month parsing starts at the following '-'.
            if ((flags & CENTURY) != 0)
                start++;
            if ((flags & (MONTH | WEEK)) != 0)
            {
                bool isMonth = (flags & MONTH) != 0;
                int maxValue = isMonth ? 12 : 53;
                typeName = isMonth ? "month" : "week";

                int expected = isMonth ? 3 : 4;	// -Mth or -Wwk
                if ((end - start) < expected)
                {
                    throw new Asn1Exception (
                      "invalid string representation for " + typeName);
                }
                if (value[start++] != '-')
                {
                    throw new Asn1Exception ("Week, Month or Day must have leading '-'");
                }
                else if (!isMonth)
                {
                    if (value[start++] != 'W')
                    {
                        throw new Asn1Exception ("weeks must have a leading W");
                    }
                }
                parts.Month = ParseInt (value, start, start + 2, false);
                // skip past the 2 month digits
                start += 2;
                if (parts.Month < 1 || parts.Month > maxValue)
                {
                    throw new Asn1Exception (
                      "decoded value out of range, invalid " + typeName);
                }
            }

            // Now handle Day
            if ((flags & DAY) != 0)
            {
                int expected = 3;
                if ((flags & MONTH) != 0)
                    expected = 2;	// if we have a month, only need 2 digits
                else if ((flags & WEEK) != 0)
                    expected = 1;	// if we have a week, only need 1 day

                if ((end - start) < (expected + 1))
                {
                    // -dd or -Wwkdd
                    throw new Asn1Exception ("invalid string representation for day");
                }
                if (value[start++] != '-')
                {
                    throw new Asn1Exception ("Week, Month or Day must have leading '-'");
                }
                // at most we need 3 digits
                parts.Day = ParseInt (value, start, start + expected, false);
                start += expected;
            }
            if (start < end)
            {
                throw new Asn1Exception (
                  "Found trailing characters, invalid string representation of date");
            }
        }

        /// <summary>
        /// Parse a string representation of a period into its duration parts.
        /// </summary>
        /// <param name="value">The string to parse.</param>
        /// <param name="start">The start position in the string to parse.</param>
        /// <param name="end">The last position in the string to parse.</param>
        /// <param name="exists">Destination where valid elements of a period will be
        /// indicated by a true value.</param>
        /// <param name="values">Destination where valid elements of a period will be
        /// assigned values.</param>
        static void ParsePeriod (
          string value,
          int start,
          int end,
          bool[] exists,
          long[] values)
        {
            // Check for valid start
            if (value[start++] != 'P')
            {
                throw new Asn1Exception ("Period must start with \'P\'");
            }

            // The loop stops after a fraction (only the last field may carry one) and after weeks
            // (no field may follow W).
            for (int i = 0; (i < 7) && (!exists[7] && (!exists[2] && start < end)); i++)
            {
                long fieldValue = 0;
                // Once years through days are done (i reaches 4), an hour field must begin with
                // 'T'.
                if (i == 4 && value[start] != 'T')
                {
                    throw new Asn1Exception (
                      "Hours are required to be returned after T as part of a period");
                }
                // 'T' jumps the field index to hours, so a time part without any date fields is
                // accepted.
                if (i <= 4 && value[start] == 'T')
                {
                    start++;
                    i = 4;
                }

                while (start < end && value[start] >= '0' && value[start] <= '9') // Indiscriminately treat non-numeric as end of field
                {
                    int val = value[start] - '0';
                    // A zero is refused when another digit follows it in the same number, so "0"
                    // is allowed and "05" is not.
                    if (fieldValue == 0 && val == 0 && start + 1 < end && value[start + 1] >= '0' && value[start + 1] <= '9')
                        throw new Asn1Exception ("invalid leading zeros");
                    fieldValue = (fieldValue * 10) + val;
                    start++;
                }

                int nextChar = value[start++];

                // Fraction handled here
                if (nextChar == '.' || nextChar == ',')
                {
                    exists[7] = true;
                    exists[8] = true;
                    values[7] = 0;
                    values[8] = 0;
                    // continue to grab digits until no more available
                    while (start < end && value[start] >= '0' && value[start] <= '9')
                    {
                        values[7]++;
                        values[8] = (values[8] * 10) + (value[start] - '0');
                        start++;
                    }
                    nextChar = value[start++];
                }

                // Find our unit specifier, whatever it may be
                int prev = i;
                for (; i < 7; i++)
                {
                    if (prev < 4 && i == 4)
                        throw new Asn1Exception (
                          "Hours are required to be returned after T as part of a period");
                    if (nextChar == DurationUnits[i])
                    {
                        exists[i] = true;
                        values[i] = fieldValue;
                        break;
                    }
                }

                if (i >= 7)
                {
                    throw new Asn1Exception (
                      "Invalid next character, could not find valid unit");
                }

                // Weeks may not follow years or months in the same period.
                if (i == 2)
                {
                    if (exists[0] || exists[1])
                    {
                        throw new Asn1Exception ("Months/Weeks cannot coexist");
                    }
                }
            }

            // Make sure we have used all characters
            if (start != end)
            {
                throw new Asn1Exception (
                  "Period has extra characters after Milliseconds");
            }
        }

        /// <summary>
        /// Parse a UTC diff string to determine it's sign and components.
        /// </summary>
        /// <param name="source">The string to parse.</param>
        /// <param name="index">The start position in the string to parse.
        /// </param>
        /// <param name="end">The end position in the string to parse.</param>
        /// <param name="result">The destination of the parsed UTC diff.
        /// </param>
        static void ParseDiff (
          string source,
          int index,
          int end,
          DiffParts result)
        {
            // initialize values
            result.Minutes = 0;
            result.HasMinutes = false;

            // record sign
            bool negative = false;
            char sign = source[index++];
            if (sign == '-')
                negative = true;
            else if (sign != '+')
                throw new Asn1Exception ("diff must start with + or -");

            // hh
            result.Hours = ParseInt (source, index, index + 2, false);
            if (result.Hours > 15)
                throw new Asn1Exception ("hour must be between 0 and 15");
            if (negative)
                result.Hours = -result.Hours;
            index += 2;

            // optional :mm
            if (index < end)
            {
                if (source[index++] != ':')
                {
                    throw new Asn1Exception (
                      "invalid char before minutes in diff");
                }
                // The minutes must be exactly two digits, running to the end of the span.
                if (end - index != 2)
                {
                    throw new Asn1Exception ("diff minutes must contain two digits");
                }
                result.Minutes = ParseInt (source, index, end, false);
                result.HasMinutes = true;
                if (result.Minutes > 59)
                    throw new Asn1Exception ("minute must be between 00 and 59");
            }
        }

        // Parses a time of day into its parts
        // and returns the position following the parsed time
        static int ParseTime (
          string value,
          int start,
          int end,
          int flags,
          TimeParts parts)
        {
            parts.Minutes = 0;
            parts.Seconds = 0;
            parts.Fraction = 0;
            parts.Hours = ParseInt (value, start, start + 2, false);
            if (parts.Hours > 24)
                throw new Asn1Exception ("time of day must be less than 24:00");

            // skip past hh
            start += 2;

            // optional mm
            if ((flags & MINUTES) != 0)
            {
                // The '>=' test also demands at least one character beyond the minutes or seconds
                // being parsed. So "12:30" is rejected with MINUTES set unless more text follows.
                if (start + 2 >= end)
                {
                    throw new Asn1Exception ("missing minutes");
                }
                if (value[start++] != ':')
                {
                    throw new Asn1Exception ("invalid char before minutes");
                }
                parts.Minutes = ParseInt (value, start, start + 2, false);
                if (parts.Minutes > 59)
                    throw new Asn1Exception ("minutes must be less than 60");
                start += 2;
            }

            // optional ss
            if ((flags & SECONDS) != 0)
            {
                if (start + 2 >= end)
                {
                    throw new Asn1Exception ("missing seconds");
                }
                if (value[start++] != ':')
                {
                    throw new Asn1Exception ("invalid char before seconds");
                }

                parts.Seconds = ParseInt (value, start, start + 2, false);
                if (parts.Seconds > 60)
                    throw new Asn1Exception ("seconds must be less than 61");
                start += 2;
            }

            // optional fraction
            if ((flags & FRACTION) != 0)
            {
                int precision = flags & FRACTION;

                // error if there is no room for '.' or ','
                if (start + precision >= end)
                {
                    throw new Asn1Exception ("missing fraction");
                }
                char next = value[start++];
                if (next != '.' && next != ',')
                {
                    throw new Asn1Exception ("invalid char before fraction");
                }


                parts.Fraction = long.Parse (value.Substring (start, start + precision - start));
                start += precision;
            }

            // optional utc
            if ((flags & UTC) != 0)
            {
                if (start >= end || value[start++] != 'Z')
                {
                    throw new Asn1Exception (
                      "this string representation should specify UTC with 'Z'");
                }
            }
            // The returned position is where the difference starts, if there is one.
            return start;
        }

        // Parses the decimal digits between start and end
        static int ParseInt (string str, int start, int end, bool negate)
        {
            int value = 0;
            for (int pos = start; pos < end; pos++)
            {
                char current = str[pos];
                if (current >= '0' && current <= '9')
                {
                    value = (value * 10) + (current - '0');

                    if (value < 0)
                    {
                        if (negate && value == Int32.MinValue && start == end) {
                            return value;
                        }

                        // otherwise, overflow
                        throw new System.FormatException ("number too large to decode");
                    }
                }
                else
                {
                    throw new System.FormatException (current.ToString ());
                }
            }
            return value;
        }

    };

}
