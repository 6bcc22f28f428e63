/*
 * Picks the bar builder for a periodicity: Tick gets a worker that closes bars after a count of
 * inputs, and every other value gets the time-based BarWorker.
 */
namespace M4
{
    using System.Collections.Generic;
    using CommonObjects;

    public class BarWorkerFactory
    {
        public static IBarWorker Create(ManagerPeriodicity periodicity, int interval, IEnumerable<BarData> bars = null)
        {
            switch (periodicity)
            {                
                case ManagerPeriodicity.Tick:
                    {
                        return new TickBarWorker(interval, bars);
                    }                
            }
            return new BarWorker(periodicity, interval, bars);
        }
    }
}
