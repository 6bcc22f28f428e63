/*
 * Builds time-based bars from a stream of finished bars or raw quotes, keeping them in one list.
 * Each update either merges into the last bar or appends a copy whose time is rounded to the
 * periodicity. RealtimeHelper decides which by comparing the input's time with the next bar
 * boundary. The list can start from a given history, so the first update after that history either
 * extends its last bar or follows it.
 */
using System.Collections.Generic;
using System.Linq;
using CommonObjects;
using M4.Chart;

namespace M4
{
    public class BarWorker : IBarWorker
    {
        private readonly ManagerPeriodicity _periodicity;
        private readonly int _barInterval;
        /// <summary>
        /// Oldest first; the last element is the only bar that updates merge into.
        /// </summary>
        private readonly List<BarData> _bars;

        public BarWorker(ManagerPeriodicity periodicity, int interval, IEnumerable<BarData> bars = null)
        {
            _periodicity = periodicity;
            _barInterval = interval;
            if (bars != null)
            {
                _bars = new List<BarData>(bars);
            }
            else
            {
                _bars = new List<BarData>();
            }
        }

        public void Update(BarData bar)
        {
            var quoteBarTime = bar.TradeDate;
            var previewBar = GetLastBar();
            // An empty list always starts a new bar, since there is nothing to merge into.
            if (previewBar == null || RealtimeHelper.IsNewBar(previewBar.TradeDate, bar.TradeDate, _periodicity, _barInterval, out quoteBarTime))
            {
                AppendBar(bar);
                return;
            }

            RealtimeHelper.UpdateBar(previewBar, bar);                      
        }

        public void Update(WrappedQuote quote)
        {
            var previewBar = GetLastBar();
            var res = RealtimeHelper.ProceedBar(quote, previewBar, _periodicity, _barInterval);
            if (res.isNewBar)
            {
                AppendBar(res.Bar);
                return;
            }
            RealtimeHelper.UpdateBar(previewBar, res.Bar);
        }

        public BarData[] GetAllData()
        {
            // The array is new, but the bars in it are the same objects that later updates keep
            // changing.
            return _bars.ToArray();
        }

        private BarData GetLastBar()
        {
            return _bars.LastOrDefault();
        }

        private void AppendBar(BarData bar)
        {
            var newBar = BarFactory.Create(bar);
            var previewBar = GetLastBar();
            if (previewBar != null)
            {
                // Each new bar keeps the open it came with, so its open stays within its own
                // high/low and reflects the period's real opening price.
                newBar.OpenPrice = bar.OpenPrice;
            }
            newBar.TradeDate = HistoricalHelper.RoundTime(newBar.TradeDate, _periodicity);
            _bars.Add(newBar);
        }
    }
}
