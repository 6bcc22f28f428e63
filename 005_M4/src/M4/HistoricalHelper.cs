/*
 * Static helpers for bar time series, with no shared state. GetCommonDates keeps only the
 * timestamps found in every bar sequence, and CompressBars sorts bars by time and merges them into
 * coarser bars through a bar worker. GetNextBarTime moves a time by one bar and then floors it
 * with RoundTime, and GetPrevBarTime is the same step with the interval negated. GetTickBarTime
 * calls GetNextBarTime repeatedly to find which bar a tick belongs to. GetPeriod gives the
 * fixed-length span used for sub-monthly steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonObjects;

namespace M4
{
    public   class HistoricalHelper
    { 
        /// <summary>
        /// A null or empty source gives an empty set. Otherwise the set starts from the first
        /// sequence's dates and is narrowed by each later one, for example {1,2,3} then {2,3,4}
        /// leaves {2,3}. DateTime equality includes the time of day, and source is enumerated more
        /// than once.
        /// </summary>
        public static HashSet<DateTime> GetCommonDates(IEnumerable<IEnumerable<BarData>> source)
        {
            if (source == null || !source.Any())
                return new HashSet<DateTime>();
          

            var common = new HashSet<DateTime>(source.First().Select(b => b.TradeDate));

            foreach (var quote in source.Skip(1))
            {
                common.IntersectWith(quote.Select(b => b.TradeDate));
            }

            return common;
        }

        public static List<BarData> CompressBars(List<BarData> target, int interval, ManagerPeriodicity periodicity)
        {
            var newBars = new List<BarData>();
            if (target != null && target.Count > 0)
            {
                // Works on a sorted copy, so the caller's list keeps its order. The worker
                // receives the bars in ascending time. A null or empty input gives an empty list.
                var barsTmp = target.OrderBy(b => b.TradeDate).ToList();
                var barWorker = BarWorkerFactory.Create(periodicity, interval, null);

                for (int i = 0; i < barsTmp.Count; i++)
                {
                    barWorker.Update(barsTmp[i]);
                }

                newBars.AddRange(barWorker.GetAllData());
            }
            return newBars;
        }
        public static DateTime GetPrevBarTime(DateTime barTime, ManagerPeriodicity periodicity, int interval)
        {
            return GetNextBarTime(barTime, periodicity, -interval);
        }
        public static DateTime GetNextBarTime(DateTime barTime, ManagerPeriodicity periodicity, int interval)
        {
            switch (periodicity)
            {
                case ManagerPeriodicity.Monthly:
                    barTime = barTime.AddMonths(interval);
                    break;

                case ManagerPeriodicity.Yearly:
                    barTime = barTime.AddYears(interval);
                    break;

                default:
                    // Subtracting the current milliseconds lands on a whole second before
                    // RoundTime floors the rest. For example, Daily with interval 1 from
                    // 10:30:00.250 adds 86,400,000 − 250 ms, which gives 10:30:00.000 next day,
                    // and rounding then gives midnight of that day.
                    barTime = barTime.AddMilliseconds(HistoricalHelper.GetPeriod(periodicity, interval).TotalMilliseconds - barTime.Millisecond);
                    break;
            }

            barTime = HistoricalHelper.RoundTime(barTime, periodicity);

            return barTime;
        }
        public static DateTime GetTickBarTime(DateTime lastBarTime, DateTime tickTime, ManagerPeriodicity periodicity, int interval)
        {
            DateTime currentBarTime = lastBarTime;

            // A tick at or before the last bar belongs to that bar.
            if (currentBarTime >= tickTime)
                return lastBarTime;

            DateTime prevBarTime = lastBarTime;

            // Steps forward until a bar start passes the tick, then returns the one before it. For
            // example, Hourly with interval 1, last bar 10:00 and tick 12:30 steps 10:00, 11:00,
            // 12:00, 13:00 and returns 12:00.
            while (currentBarTime <= tickTime)
            {
                prevBarTime = currentBarTime;
                currentBarTime = GetNextBarTime(currentBarTime, periodicity, interval);
            }

            return prevBarTime;
        }
        public static TimeSpan GetPeriod(ManagerPeriodicity periodicity, int interval)
        {
            // Periodicities not listed below give TimeSpan.Zero. Monthly and Yearly use fixed 30-
            // and 365-day approximations. GetNextBarTime does not use these two and steps by
            // calendar months and years instead.
            TimeSpan period = TimeSpan.Zero;
            switch (periodicity)
            {
                case ManagerPeriodicity.Secondly:
                    period = TimeSpan.FromSeconds(interval);
                    break;
                case ManagerPeriodicity.Minutely:
                    period = TimeSpan.FromMinutes(interval);
                    break;
                case ManagerPeriodicity.Hourly:
                    period = TimeSpan.FromHours(interval);
                    break;
                case ManagerPeriodicity.Daily:
                    period = TimeSpan.FromDays(interval);
                    break;
                case ManagerPeriodicity.Weekly:
                    period = TimeSpan.FromDays(7 * interval);
                    break;
                case ManagerPeriodicity.Monthly:
                    period = TimeSpan.FromDays(30 * interval);
                    break;
                case ManagerPeriodicity.Yearly:
                    period = TimeSpan.FromDays(365 * interval);
                    break;
            }
            return period;
        }
        public static DateTime GetStartTime(ManagerPeriodicity periodicity, int interval, int barsCount, DateTime endTime)
        {   
            // A negative count moves back from endTime, for example 100 bars of interval 5 gives
            // −500.
            var period = -barsCount * interval;

            return TimeFramesExtensions.AddTimeFrame(endTime, periodicity, period);
        }
        public static DateTime RoundTime(DateTime time, ManagerPeriodicity periodicity)
        {
            switch (periodicity)
            {
                case ManagerPeriodicity.Secondly:
                    return time.AddMilliseconds(-time.Millisecond);   //round to floor seconds

                case ManagerPeriodicity.Minutely:
                    time = time.AddSeconds(-time.Second);
                    return HistoricalHelper.RoundTime(time, ManagerPeriodicity.Secondly); //round to floor minutes

                case ManagerPeriodicity.Hourly:
                    time = time.AddMinutes(-time.Minute);
                    return HistoricalHelper.RoundTime(time, ManagerPeriodicity.Minutely); //round to floor hours

                case ManagerPeriodicity.Daily:
                    time = time.AddHours(-time.Hour);
                    return HistoricalHelper.RoundTime(time, ManagerPeriodicity.Hourly);   //round to floor days

                case ManagerPeriodicity.Weekly:
                    // Walks back at most six days to reach Monday, then floors to midnight.
                    while (time.DayOfWeek != DayOfWeek.Monday)//round to floor week
                        time = time.AddDays(-1);
                    return HistoricalHelper.RoundTime(time, ManagerPeriodicity.Daily);

                case ManagerPeriodicity.Monthly:
                    // Day − 1 days back lands on the 1st of the month.
                    time = time.AddDays(-time.Day + 1);
                    return HistoricalHelper.RoundTime(time, ManagerPeriodicity.Daily);    //round to floor months

                case ManagerPeriodicity.Yearly:
                    // Moves back to January, then the Monthly floor sets the 1st at midnight.
                    time = time.AddMonths(-time.Month + 1);
                    return HistoricalHelper.RoundTime(time, ManagerPeriodicity.Monthly);  //round to floor years

                default:
                    return time;
            }
        }
    }

}
