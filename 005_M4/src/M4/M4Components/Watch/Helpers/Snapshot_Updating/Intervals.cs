using System;

namespace M4.M4Components.Watch.Helpers.Snapshot_Updating
{
    /// <summary>
    /// How often a quote list, portfolio watch or multi-symbol chart refreshes its snapshot: a
    /// time of hours, minutes, seconds and milliseconds. Saved as XML in
    /// "snapshot(&lt;window kind&gt;).xml" in the documents folder.
    /// </summary>
    [Serializable]
    public class Intervals
    {
        public int Hours { get; set; }

        public int Minutes { get; set; }

        public int Seconds { get; set; } = 5;

        public int Milliseconds { get; set; }

        /// <summary>
        /// The interval in milliseconds for a timer, at least 100.
        /// </summary>
        public double TimerInterval()
        {
            return Math.Max(100, new TimeSpan(0, Hours, Minutes, Seconds, Milliseconds).TotalMilliseconds);
        }
    }
}
