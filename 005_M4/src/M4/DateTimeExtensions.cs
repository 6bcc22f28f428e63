using System;

namespace M4
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The last second of the same day, e.g. 5 May 10:20 gives 5 May 23:59:59.
        /// </summary>
        public static DateTime ToEndDayTime(this DateTime date)
        {
            return date.Date.AddDays(1).AddSeconds(-1);
        }
    }
}
