/*
 * Time-frame helpers built on ManagerPeriodicity, where a TimeFrame pairs an interval count with a
 * periodicity. The file holds a table of named common frames and a way to step a DateTime by a
 * frame. It also parses MetaStock period codes and combo box labels, gives approximate seconds per
 * unit, compares two times at a unit's resolution and maps TimePeriod to ManagerPeriodicity.
 */
using System;
using System.Collections.Generic;

namespace M4
{
    public static class TimeFramesExtensions
    {
        /// <summary>
        /// Keys are display labels; the dictionary instance is shared and not read-only.
        /// </summary>
        public static readonly Dictionary<string, TimeFrame> CommonTimeFrames = new Dictionary<string, TimeFrame>
        {
            {"1 Tick", new TimeFrame(1, ManagerPeriodicity.Tick)},
            {"1 Second", new TimeFrame(1, ManagerPeriodicity.Secondly)},
            {"1 Minute", new TimeFrame(1, ManagerPeriodicity.Minutely)},
            {"5 Minute", new TimeFrame(5, ManagerPeriodicity.Minutely)},
            {"10 Minute", new TimeFrame(10, ManagerPeriodicity.Minutely)},
            {"15 Minute", new TimeFrame(15, ManagerPeriodicity.Minutely)},
            {"30 Minute", new TimeFrame(30, ManagerPeriodicity.Minutely)},
            {"Hourly", new TimeFrame(1, ManagerPeriodicity.Hourly)},
            {"2 Hours", new TimeFrame(2, ManagerPeriodicity.Hourly)},
            {"4 Hours", new TimeFrame(4, ManagerPeriodicity.Hourly)},
            {"8 Hours", new TimeFrame(8, ManagerPeriodicity.Hourly)},
            {"Daily", new TimeFrame(1, ManagerPeriodicity.Daily)},
            {"Weekly", new TimeFrame(1, ManagerPeriodicity.Weekly)},
            {"Monthly", new TimeFrame(1, ManagerPeriodicity.Monthly)},
        };
        /// <summary>
        /// Adds interval units of the periodicity. Tick adds DateTime ticks of 100 ns each, and
        /// Weekly adds 7 times interval days. A periodicity without a case returns the input
        /// unchanged. Month steps use AddMonths, so Jan 31 plus one month gives the last day of
        /// February.
        /// </summary>
        public static DateTime AddTimeFrame(this DateTime dateTime, ManagerPeriodicity periodicity, int interval)
        {
            DateTime next = dateTime;
            switch (periodicity)
            {
                case ManagerPeriodicity.Tick:
                    next = dateTime.AddTicks(interval);
                    break;
                case ManagerPeriodicity.Secondly:
                    next = dateTime.AddSeconds(interval);
                    break;
                case ManagerPeriodicity.Minutely:
                    next = dateTime.AddMinutes(interval);
                    break;
                case ManagerPeriodicity.Hourly:
                    next = dateTime.AddHours(interval);
                    break;
                case ManagerPeriodicity.Daily:
                    next = dateTime.AddDays(interval);
                    break;
                case ManagerPeriodicity.Monthly:
                    next = dateTime.AddMonths(interval);
                    break;
                case ManagerPeriodicity.Weekly:
                    next = dateTime.AddDays(7 * interval);
                    break;
                case ManagerPeriodicity.Yearly:
                    next = dateTime.AddYears(interval);
                    break;
            }          
            return next;
        }
        public static DateTime AddTimeFrame(this DateTime dateTime, TimeFrame tf)
        {
            return AddTimeFrame(dateTime, tf.Periodicity, tf.Interval);
        }
        public static TimeFrame GetTimeFrameFromMetastockFromat(this string value)
        {
            //T - ticks, S - seconds, D - daily, W - weekly, M - monthly, Q - quarterly, Y - Yearly 
            switch (value)
            {
                // Letter codes are matched exactly and case-sensitively, and Q becomes three
                // months.
                case "T":
                    return new TimeFrame(1, ManagerPeriodicity.Tick);
                case "S":
                    return new TimeFrame(1, ManagerPeriodicity.Secondly);
                case "D":
                    return new TimeFrame(1, ManagerPeriodicity.Daily);
                case "W":
                    return new TimeFrame(1, ManagerPeriodicity.Weekly);
                case "M":
                    return new TimeFrame(1, ManagerPeriodicity.Monthly);
                case "Q":
                    return new TimeFrame(3, ManagerPeriodicity.Monthly);
                case "Y":
                    return new TimeFrame(1, ManagerPeriodicity.Yearly);
                default:
                    {
                        // Any other value is read as a number of minutes, and text that fails to
                        // parse gives 0.
                        int.TryParse(value, out int min);
                        var periodicity = ManagerPeriodicity.Minutely;
                        var interval = min;
                        // Whole hours become Hourly: "120" gives 2 hours and "90" stays 90
                        // minutes. The 0 from a failed parse gives an interval of 0 hours.
                        if (interval % 60 == 0)
                        {
                            var hour = min / 60;
                            periodicity = ManagerPeriodicity.Hourly;
                            interval = hour;
                        }
                        return new TimeFrame(interval, periodicity);
                    }
            }
        }
        
        /// <summary>
        /// Accepts the singular labels only; any other string, including null, throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static ManagerPeriodicity GetPeriodicityFromComboboxValue(this string value)
        {
            switch (value)
            {
                case "Tick":
                    return ManagerPeriodicity.Tick;
                case "Second":
                    return ManagerPeriodicity.Secondly;
                case "Minute":
                    return ManagerPeriodicity.Minutely;
                case "Hour":
                    return ManagerPeriodicity.Hourly;
                case "Day":
                    return ManagerPeriodicity.Daily;
                case "Week":
                    return ManagerPeriodicity.Weekly;
                case "Month":
                    return ManagerPeriodicity.Monthly;
            }

            throw new ArgumentOutOfRangeException("Periodicity string");
        }
        /// <summary>
        /// Gives the approximate length of one unit in seconds, taking a month as 31 days and a
        /// year as 372 days (12 × 31). Daily gives 86,400. Tick, and any periodicity without a
        /// case, give 1.
        /// </summary>
        public static long ToSeconds(this ManagerPeriodicity periodicity)
        {
            var sec = 1;
            switch (periodicity)
            {
                case ManagerPeriodicity.Secondly:
                    sec = 1;
                    break;
                case ManagerPeriodicity.Minutely:
                    sec = 1 * 60;
                    break;
                case ManagerPeriodicity.Hourly:
                    sec = 60 * 60;
                    break;
                case ManagerPeriodicity.Daily:
                    sec = 24 * 60 * 60;
                    break;
                case ManagerPeriodicity.Weekly:
                    sec = 24 * 60 * 60 * 7;
                    break;
                case ManagerPeriodicity.Monthly:
                    sec = 24 * 60 * 60 * 31;
                    break;
                case ManagerPeriodicity.Yearly:
                    sec = 24 * 60 * 60 * 372;
                    break;
            }            
            return sec;
        }

        /// <summary>
        /// Compares calendar fields down to the unit's resolution and ignores Kind. Tick, Secondly
        /// and Minutely match within the same minute, so 10:15:05 and 10:15:59 are equal. Weekly
        /// compares down to the day, like Daily, and a periodicity without a case needs exact
        /// equality.
        /// </summary>
        public static bool EqualsByPeriodicity(this DateTime target, DateTime opponent, ManagerPeriodicity Periodicity)
        {
            switch (Periodicity)
            {
                case ManagerPeriodicity.Tick:
                case ManagerPeriodicity.Secondly:
                case ManagerPeriodicity.Minutely:
                    return (target.Year == opponent.Year &&
                        target.Month == opponent.Month &&
                        target.Day == opponent.Day &&
                        target.Hour == opponent.Hour &&
                        target.Minute == opponent.Minute);
                case ManagerPeriodicity.Hourly:
                    return (target.Year == opponent.Year &&
                        target.Month == opponent.Month &&
                        target.Day == opponent.Day &&
                        target.Hour == opponent.Hour);
                case ManagerPeriodicity.Daily:
                    return (target.Year == opponent.Year &&
                        target.Month == opponent.Month &&
                        target.Day == opponent.Day);
                case ManagerPeriodicity.Weekly:
                    return (target.Year == opponent.Year &&
                    target.Month == opponent.Month &&
                    target.Day == opponent.Day);
                case ManagerPeriodicity.Monthly:
                    return (target.Year == opponent.Year &&
                    target.Month == opponent.Month);
                case ManagerPeriodicity.Yearly:
                    return (target.Year == opponent.Year);
                default:
                    return target.Equals(opponent);
            }
        }

        /// <summary>
        /// Quartely maps to Monthly with no interval, so the three-month span is lost. A value
        /// without a case throws.
        /// </summary>
        public static ManagerPeriodicity ToManagerPeriodicity(this TimePeriod timeFrame)
        {
            var result = ManagerPeriodicity.Minutely;
            switch (timeFrame)
            {
                case TimePeriod.Tick:
                    result = ManagerPeriodicity.Tick;
                    break;
                case TimePeriod.Minute:
                    result = ManagerPeriodicity.Minutely;
                    break;
                case TimePeriod.Hourly:
                    result = ManagerPeriodicity.Hourly;
                    break;
                case TimePeriod.Daily:
                    result = ManagerPeriodicity.Daily;
                    break;
                case TimePeriod.Weekly:
                    result = ManagerPeriodicity.Weekly;
                    break;
                case TimePeriod.Monthly:
                case TimePeriod.Quartely:
                    result = ManagerPeriodicity.Monthly;
                    break;
                case TimePeriod.Yearly:
                    result = ManagerPeriodicity.Yearly;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(timeFrame), timeFrame, "wrong timeframe");
            }
            return result;
        }
    }
}
