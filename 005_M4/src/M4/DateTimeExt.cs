using System;

namespace M4
{
    /// <summary>
    /// Unix time: seconds (or, in the long forms, milliseconds) since 1 Jan 1970 UTC.
    /// </summary>
    public static class DateTimeExt
    {
        /// <summary>
        /// 1 Jan 1970 UTC. Also used as the "no start date" value of history requests.
        /// </summary>
        public static readonly DateTime UnixStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Seconds since UnixStart; a local or unspecified time is taken as local.
        /// </summary>
        public static long ToUnixTime(this DateTime date)
        {
            return (long)(date.ToUniversalTime() - UnixStart).TotalSeconds;
        }

        /// <summary>
        /// Milliseconds since UnixStart.
        /// </summary>
        public static long ToLongUnixTime(this DateTime date)
        {
            return (long)(date.ToUniversalTime() - UnixStart).TotalMilliseconds;
        }

        /// <summary>
        /// The UTC time of a count of seconds since UnixStart.
        /// </summary>
        public static DateTime FromUnixTime(int seconds)
        {
            return UnixStart.AddSeconds(seconds);
        }

        /// <summary>
        /// The UTC time of a count of milliseconds since UnixStart.
        /// </summary>
        public static DateTime FromUnixTime(this long milliseconds)
        {
            return UnixStart.AddMilliseconds(milliseconds);
        }
    }
}
