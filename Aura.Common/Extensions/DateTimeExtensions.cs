/*
 * Converts between DateTime and Unix seconds or milliseconds, turns a DateTime plus a fixed offset
 * into a DateTimeOffset, and checks whether a time falls in a later minute than now. Values read
 * back from a timestamp have Kind Utc.
 */
namespace Aura.Common.Extensions
{
    public static class DateTimeExtensions
    {
        public static long ToUnixTimestamp(this DateTime target)
        {
            // The epoch takes the input's Kind, but DateTime subtraction ignores Kind, so a Local
            // value is measured in wall-clock terms from 1970 midnight, not from UTC.
            var date = new DateTime(1970, 1, 1, 0, 0, 0, target.Kind);
            // Convert.ToInt64 rounds to the nearest second, with halves going to the even number,
            // so 1.5 s gives 2 and 2.5 s also gives 2.
            var unixTimestamp = Convert.ToInt64((target - date).TotalSeconds);

            return unixTimestamp;
        }

        public static long ToUnixTimestampMilliseconds(this DateTime target)
        {
            var date = new DateTime(1970, 1, 1, 0, 0, 0, target.Kind);
            var unixTimestamp = Convert.ToInt64((target - date).TotalMilliseconds);

            return unixTimestamp;
        }

        public static DateTime FromUnixTimestamp(this long target)
        {
            var date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // For example, 86400 gives midnight UTC one day after the epoch.
            return date.AddSeconds(target);
        }

        public static DateTime? FromUnixTimestamp(this long? target)
        {
            if (target == null) return null;
            return target.Value.FromUnixTimestamp();
        }

        public static DateTime FromUnixTimestampMilliseconds(this long target)
        {
            var date = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return date.AddMilliseconds(target);
        }

        public static DateTime? FromUnixTimestampMilliseconds(this long? target)
        {
            if (target == null) return null;
            return target.Value.FromUnixTimestampMilliseconds();
        }

        public static DateTimeOffset ToDateTimeOffset(this DateTime target, int timezoneOffsetMinutes)
        {
            return target.ToDateTimeOffset(TimeSpan.FromMinutes(timezoneOffsetMinutes));
        }

        public static DateTimeOffset ToDateTimeOffset(this DateTime target, TimeSpan timezoneOffset)
        {
            // Kind is cleared first because DateTimeOffset rejects a Utc or Local value whose
            // offset does not match. The input is read as UTC wall time and shifted, so 10:00 with
            // +60 minutes becomes 11:00+01:00, which is the same instant.
            return new DateTimeOffset(DateTime.SpecifyKind(target, DateTimeKind.Unspecified).AddMinutes(timezoneOffset.TotalMinutes), timezoneOffset);
        }

        /// <summary>
        /// True only when the value, cut to the minute, is after the current UTC minute. The input
        /// is read as UTC whatever its Kind, and the current minute gives false.
        /// </summary>
        public static bool IsFutureDateValid(this DateTime dateTime)
        {
            var utcNow = DateTime.UtcNow;
            // Seconds and sub-second ticks are dropped, so a value of 12:01:00 checked at 12:00:59
            // UTC counts as future.
            var providedDateTimeWithoutSeconds = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, 0);
            var currentDateTimeWithoutSeconds = new DateTime(utcNow.Year, utcNow.Month, utcNow.Day, utcNow.Hour, utcNow.Minute, 0);
            return providedDateTimeWithoutSeconds > currentDateTimeWithoutSeconds;
        }
    }
}
