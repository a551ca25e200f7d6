/*
 * Rounds, floors and ceils tick counts to a multiple of a TimeSpan; the DateTime, DateTimeOffset
 * and TimeSpan overloads all delegate to the long versions. It also converts between DateTime and
 * Unix seconds or milliseconds, and formats a nullable DateTime as a quoted literal or NULL.
 */
namespace SolvaNix.Util
{
    using System;

    public static class DateTimeExtensions
    {
        public static long Round(this long dateTicks, TimeSpan span)
        {
            // Adding half a span before integer division rounds halves up: with a 15-minute span,
            // 10:07:29 becomes 10:00 and 10:07:30 becomes 10:15. A zero span throws
            // DivideByZeroException here and in the other long overloads.
            return (dateTicks + span.Ticks / 2 ) / span.Ticks * span.Ticks;
        }

        public static long Round(this long dateTicks, TimeSpan span, TimeSpan grace)
        {
            // Rounds up once the remainder reaches grace, instead of half a span. With span 10
            // minutes and grace 2 minutes, 10:01:59 gives 10:00 and 10:02 gives 10:10.
            return (dateTicks + (span.Ticks-grace.Ticks) ) / span.Ticks * span.Ticks;
        }

        public static long Floor(this long dateTicks, TimeSpan span)
        {
            // Integer division truncates toward zero, so a negative tick count, as in a negative
            // TimeSpan, moves up toward zero.
            return dateTicks / span.Ticks * span.Ticks;
        }

        public static long Ceil(this long dateTicks, TimeSpan span)
        {
            // Adding one tick less than the span rounds any nonzero remainder up and leaves exact
            // multiples unchanged.
            return (dateTicks + span.Ticks - 1) / span.Ticks * span.Ticks;
        }

        public static DateTime Round(this DateTime date, TimeSpan span)
        {
            long ticks = Round(date.Ticks, span);
            // new DateTime(ticks) has Kind Unspecified, so a Utc or Local input loses its Kind.
            // The same holds for every DateTime overload here except Floor(double).
            return new DateTime(ticks);
        }

        public static DateTime Round(this DateTime date, TimeSpan span, TimeSpan grace)
        {
            long ticks = Round(date.Ticks, span, grace);
            return new DateTime(ticks);
        }

        public static DateTime Floor(this DateTime date, TimeSpan span)
        {
            long ticks = Floor(date.Ticks, span);
            return new DateTime(ticks);
        }

        public static DateTime Floor(this DateTime date, double resolution)
        {
            // resolution is in seconds, so 0.5 gives 5,000,000 ticks. A resolution below one tick
            // makes r 0 and returns date unchanged. This overload keeps date.Kind.
            long r = (long)(resolution * TimeSpan.TicksPerSecond);
            return r == 0 ? date : new DateTime(date.Ticks - date.Ticks % r, date.Kind);
        }

        public static DateTime Ceil(this DateTime date, TimeSpan span)
        {
            long ticks = Ceil(date.Ticks, span);
            return new DateTime(ticks);
        }

        public static DateTimeOffset Round(this DateTimeOffset date, TimeSpan span)
        {
            // DateTimeOffset.Ticks is the clock time in its own offset, so rounding works on that
            // wall time and the offset is put back unchanged.
            long ticks = Round(date.Ticks, span);
            return new DateTimeOffset(ticks, date.Offset);
        }

        public static DateTimeOffset Round(this DateTimeOffset date, TimeSpan span, TimeSpan grace)
        {
            long ticks = Round(date.Ticks, span, grace);
            return new DateTimeOffset(ticks, date.Offset);
        }

        public static DateTimeOffset Floor(this DateTimeOffset date, TimeSpan span)
        {
            long ticks = Floor(date.Ticks, span);
            return new DateTimeOffset(ticks, date.Offset);
        }

        public static DateTimeOffset Ceil(this DateTimeOffset date, TimeSpan span)
        {
            long ticks = Ceil(date.Ticks, span);
            return new DateTimeOffset(ticks, date.Offset);
        }

        public static TimeSpan Round(this TimeSpan time, TimeSpan span)
        {
            long ticks = Round(time.Ticks, span);
            return new TimeSpan(ticks);
        }

        public static TimeSpan Round(this TimeSpan time, TimeSpan span, TimeSpan grace)
        {
            long ticks = Round(time.Ticks, span, grace);
            return new TimeSpan(ticks);
        }

        public static TimeSpan Floor(this TimeSpan time, TimeSpan span)
        {
            long ticks = Floor(time.Ticks, span);
            return new TimeSpan(ticks);
        }

        public static TimeSpan Ceil(this TimeSpan time, TimeSpan span)
        {
            long ticks = Ceil(time.Ticks, span);
            return new TimeSpan(ticks);
        }

        public static long ToUnixTime(this DateTime t)
        {
            // ToUniversalTime treats an Unspecified Kind as local time, and the cast drops any
            // fraction of a second.
            return (long)(t.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds;
        }

        public static DateTime FromUnixTime(long ut)
        {
            // ToLocalTime treats this Unspecified epoch as UTC, so the result is the local time
            // for the given Unix seconds.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dt = dt.AddSeconds(ut);
            return dt.ToLocalTime();
        }

        /// <summary>
        /// Unlike ToUnixTime, this is not an extension method; call it through the class name.
        /// </summary>
        public static long ToUnixTimeWithMilliseconds(DateTime t)
        {
            return (long)(t.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds;
        }

        public static DateTime FromUnixTimeWithMilliseconds(long ut)
        {
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            dt = dt.AddMilliseconds(ut);
            return dt.ToLocalTime();
        }

        public static string GetDatetimeToString(this DateTime value) => GetDatetimeToString((DateTime?)value);

        public static string GetDatetimeToString(DateTime? value)
        {
            // A missing value gives the bare word NULL. A present one is wrapped in single quotes
            // as 'yyyy-MM-ddTHH:mm:ss', with 24-hour two-digit time and no fraction.
            string Result = "NULL";
            if (value.HasValue)
            {
                DateTime data = value.Value;

                int dH = 0;
                int dm = 0;
                int ds = 0;

                dH = data.Hour;
                dm = data.Minute;
                ds = data.Second;

                // 21 is the exact length: two quotes, ten date characters, the T and eight time
                // characters.
                System.Text.StringBuilder sb = new System.Text.StringBuilder(21);
                sb.Append("'");
                sb.Append(data.ToString("yyyy-MM-dd"));
                sb.Append("T");
                sb.Append(dH.ToString("00"));
                sb.Append(":");
                sb.Append(dm.ToString("00"));
                sb.Append(":");
                sb.Append(ds.ToString("00"));
                sb.Append("'");

                Result = sb.ToString();
            }

            return Result;
        }
    }
}
