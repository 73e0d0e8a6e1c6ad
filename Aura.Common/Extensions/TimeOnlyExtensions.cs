/*
 * Gives the time of day as milliseconds since midnight by placing it on the UTC epoch day, so
 * 01:00 gives 3600000. Null stays null.
 */
namespace Aura.Common.Extensions
{
    public static class TimeOnlyExtensions
    {
        public static long? ToUnixTimestampMilliseconds(this TimeOnly? target)
        {
            if (target == null) return null;
            return new DateTimeOffset(DateTime.UnixEpoch + target.Value.ToTimeSpan()).ToUnixTimeMilliseconds();
        }
    }
}
