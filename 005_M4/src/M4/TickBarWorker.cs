/*
 * Builds bars that each hold a fixed number of inputs rather than a span of time. A running count,
 * reset whenever a bar is appended, decides when the last bar is full. Finished bars and raw
 * quotes feed the same list and the same count.
 */
using CommonObjects;
using System.Collections.Generic;
using System.Linq;

namespace M4
{
    public class TickBarWorker : IBarWorker
    {
        /// <summary>
        /// Counts the inputs merged since the last bar was appended; it starts at 0 even when
        /// history is given.
        /// </summary>
        private int _tickCount;

        private readonly int _barInterval;
        private readonly List<BarData> _bars;

        public TickBarWorker(int interval, IEnumerable<BarData> bars = null)
        {
            _tickCount = 0;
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
            // Counting before the check makes each bar hold interval inputs. With interval 3, the
            // appended input resets the count to 0, the next two bring it to 1 and 2, and the
            // third reaches 3 and starts another bar.
            _tickCount++;
            var previewBar = GetLastBar();

            if (previewBar == null || RealtimeHelper.IsNewBar(_barInterval, _tickCount))
            {
                AppendBar(bar);
                return;
            }

            RealtimeHelper.UpdateBar(previewBar, bar);
        }

        public void Update(WrappedQuote quote)
        {
            var previewBar = GetLastBar();
            // ProceedTick moves _tickCount by reference, so quotes fill interval per bar, as on the
            // BarData path.
            var res = RealtimeHelper.ProceedTick(quote, previewBar, _barInterval, ref _tickCount);
            if (res.isNewBar)
            {
                AppendBar(res.Bar);
                return; 
            }
            
            RealtimeHelper.UpdateBar(previewBar, quote.Last, quote.Volume, quote.AdditionalFields);
        }

        public BarData[] GetAllData()
        {
            return _bars.ToArray();
        }

        private BarData GetLastBar()
        {
            return _bars.LastOrDefault();
        }

        private void AppendBar(BarData bar)
        {
            // The new bar keeps the open it came with, as in the time-based worker.
            var newBar = BarFactory.Create(bar);
            _bars.Add(newBar);
            _tickCount = 0;
        }
    }
}
