/*
 * Describes one historical bar request and turns it into the API's replay-bar parameters.
 * BuildRequest maps the periodicity to a bar type and an interval field, derives a start time from
 * the bar count when none was given, and converts both times to Unix seconds. The request object
 * itself rides along as the parameters' context. Equality and hashing cover all seven properties,
 * so two separately built requests with the same values compare equal.
 */
using System;
using System.Collections.Generic;
using com.omnesys.rapi;
using M4.Trading.RithmicTrading.Helpers;

namespace M4.Trading.RithmicTrading
{
    public class RithmicHistoryRequest : IEquatable<RithmicHistoryRequest>
    {
        public string Symbol { get; set; }

        public string Exchange { get; set; }

        public int Interval { get; set; }

        public int BarsCount { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public ManagerPeriodicity Periodicity { get; set; }

        public RithmicHistoryRequest(string symbol, string exchange, ManagerPeriodicity periodicity, int interval, int barsCount, 
            DateTime startTime, DateTime endTime)
        {
            Symbol = symbol;
            Exchange = exchange;
            Periodicity = periodicity;
            Interval = interval;
            BarsCount = barsCount;
            StartTime = startTime;
            EndTime = endTime;
        }

        /// <summary>
        /// Calling this can overwrite StartTime, which changes what Equals and GetHashCode return
        /// for this instance afterwards.
        /// </summary>
        public ReplayBarParams BuildRequest()
        {
            ReplayBarParams rtReq = new ReplayBarParams()
            {
                Symbol = Symbol,
                Exchange = Exchange,
                Type = ToBarType(Periodicity)
            };

            SetInterval(rtReq, Periodicity, Interval);

            // The start is derived only when a bar count is given and the start time is unset,
            // meaning the Unix epoch or DateTime.MinValue. HistoricalHelper computes it from the
            // periodicity, interval, count and end time. An explicit start time therefore takes
            // precedence over BarsCount.
            if (BarsCount != 0 && (StartTime == DateTimeExt.UnixStart || StartTime == DateTime.MinValue))
                StartTime = HistoricalHelper.GetStartTime(Periodicity, Interval, BarsCount, EndTime);
            
            rtReq.StartSsboe = StartTime.ToUnixTime();
            rtReq.EndSsboe = EndTime.ToUnixTime();
            // Pass the request itself as the context
            rtReq.Context = this;
            return rtReq;
        }

        /// <summary>
        /// Hourly maps to minute bars because SetInterval converts its interval to minutes. Any
        /// unlisted periodicity falls back to daily bars.
        /// </summary>
        private BarType ToBarType(ManagerPeriodicity periodicity)
        {
            switch (periodicity)
            {
                case ManagerPeriodicity.Tick:
                    return BarType.TickBar;
                case ManagerPeriodicity.Minutely:
                case ManagerPeriodicity.Hourly:
                    return BarType.MinuteBar;
                case ManagerPeriodicity.Daily:
                    return BarType.DailyBar;
                case ManagerPeriodicity.Weekly:
                    return BarType.WeeklyBar;
                default:
                    return BarType.DailyBar;
            }
        }

        /// <summary>
        /// Daily, Weekly and any other periodicity set no interval field. For example, Hourly with
        /// interval 4 sets SpecifiedMinutes to 240.
        /// </summary>
        private void SetInterval(ReplayBarParams req, ManagerPeriodicity periodicity, int interval)
        {
            switch (periodicity)
            {
                case ManagerPeriodicity.Tick:
                    req.SpecifiedTicks = interval;
                    break;
                case ManagerPeriodicity.Minutely:
                    req.SpecifiedMinutes = interval;
                    break;
                case ManagerPeriodicity.Hourly:
                    req.SpecifiedMinutes = interval * 60;
                    break;
            }
        }

        public override bool Equals(object obj)
        {
            // A null argument or one of another type becomes null here, which the typed overload
            // rejects.
            return Equals(obj as RithmicHistoryRequest);
        }

        public bool Equals(RithmicHistoryRequest other)
        {
            return other != null &&
                   Symbol == other.Symbol &&
                   Exchange == other.Exchange &&
                   Interval == other.Interval &&
                   BarsCount == other.BarsCount &&
                   StartTime == other.StartTime &&
                   EndTime == other.EndTime &&
                   Periodicity == other.Periodicity;
        }

        /// <summary>
        /// Combines the same seven properties that Equals compares, so equal requests get equal
        /// hashes. A null string contributes 0. The multiplications can overflow, which wraps
        /// silently in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 1932702780;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Symbol);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Exchange);
            hashCode = hashCode * -1521134295 + Interval.GetHashCode();
            hashCode = hashCode * -1521134295 + BarsCount.GetHashCode();
            hashCode = hashCode * -1521134295 + StartTime.GetHashCode();
            hashCode = hashCode * -1521134295 + EndTime.GetHashCode();
            hashCode = hashCode * -1521134295 + Periodicity.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// Going through EqualityComparer makes two nulls equal and a single null unequal, without
        /// calling this operator again.
        /// </summary>
        public static bool operator ==(RithmicHistoryRequest request1, RithmicHistoryRequest request2)
        {
            return EqualityComparer<RithmicHistoryRequest>.Default.Equals(request1, request2);
        }

        public static bool operator !=(RithmicHistoryRequest request1, RithmicHistoryRequest request2)
        {
            return !(request1 == request2);
        }
    }
}
