// Stand-in for the history request descriptions of the OEC API (Duration, BarDescription) that 005's
// GainCapitalDataFeed builds for OECClient.RequestBars. The stand-in answers with the local bar
// files' bars as they are, so the bar description holds nothing.
using System;

namespace OEC.API.Custom
{
    /// <summary>How far back a bar request reaches: a number of bars and/or a start, up to an end (UTC; null means now).</summary>
    public class Duration
    {
        public int Count { get; private set; }
        public DateTime? Start { get; private set; }
        public DateTime? End { get; private set; }

        public static Duration Amount(int count, bool upToNow)
        {
            return new Duration { Count = count };
        }

        public static Duration Amount(int count, DateTime end, bool includeEnd)
        {
            return new Duration { Count = count, End = end };
        }

        public static Duration Date(DateTime start)
        {
            return new Duration { Start = start };
        }

        public static Duration Date(DateTime start, DateTime end, bool includeEnd)
        {
            return new Duration { Start = start, End = end };
        }
    }

    public class BarDescription
    {
        public static BarDescription Ticks(int interval) => new BarDescription();
        public static BarDescription Seconds(int interval) => new BarDescription();
        public static BarDescription HoursMinutes(int interval) => new BarDescription();
        public static BarDescription Days(int interval) => new BarDescription();
        public static BarDescription Weeks(int interval) => new BarDescription();
        public static BarDescription Months(int interval) => new BarDescription();
    }
}
