/*
 * Holds the shared rules for live bar building. They decide whether an input opens a new bar,
 * either at a time boundary or after a number of inputs, and they merge prices and volume into an
 * existing bar. ProceedBar and ProceedTick turn one quote into a bar, either a fresh one or the
 * last bar changed in place. They report which case happened so the caller knows whether to
 * append.
 */
using CommonObjects;
using M4.Chart;
using System;
using System.Collections.Generic;

namespace M4
{
    public class RealtimeHelper
    {
        public static QuoteUpdate ProceedBar(WrappedQuote quote, BarData lastBar, ManagerPeriodicity periodicity, int barInterval)
        {
            // With no previous bar, the quote's own timestamp becomes the bar time and a new bar
            // is always made.
            var barTime = quote.Timestamp;
            var isNewBar = true;
            if (lastBar != null)
            {
                isNewBar = IsNewBar(lastBar.TradeDate, quote.Timestamp, periodicity, barInterval, out barTime);
            }
            lastBar = GetOrUpdateBar(lastBar, quote, barTime, isNewBar);

            return new QuoteUpdate
            {
                isNewBar = isNewBar,
                Symbol = quote.Symbol,
                Bar = lastBar
            };
        }

        /// <summary>
        /// tickCount restarts at 0 on each new bar and rises by one per merged quote. With
        /// barInterval 3, quotes counted 0, 1 and 2 share a bar, and the fourth quote opens the
        /// next.
        /// </summary>
        public static QuoteUpdate ProceedTick(WrappedQuote quote, BarData lastBar, int barInterval, ref int tickCount)
        {

            var isNewBar = (lastBar == null || IsNewBar(barInterval, tickCount + 1));
            
            if (isNewBar)
            {
                tickCount = 0;
            }
            
            else
            {
                tickCount = tickCount + 1;
            }

            lastBar = GetOrUpdateBar(lastBar, quote, quote.Timestamp, isNewBar);

            return new QuoteUpdate
            {
                isNewBar = isNewBar,
                Symbol = quote.Symbol,
                Bar = lastBar
            };
        }

        /// <summary>
        /// A quote belongs to a new bar once it reaches the boundary after the last bar's time, and
        /// HistoricalHelper supplies both that boundary and the new bar's time. While the quote is
        /// still inside the last bar, the out time is just the last bar's time.
        /// </summary>
        public static bool IsNewBar(DateTime lastBarDate, DateTime quoteTime, ManagerPeriodicity periodicity, int barInterval, out DateTime quoteBarTime)
        {

            var nextBarTime = HistoricalHelper.GetNextBarTime(lastBarDate, periodicity, barInterval);
            var newBar = quoteTime >= nextBarTime;

            quoteBarTime = newBar ? HistoricalHelper.GetTickBarTime(nextBarTime, quoteTime, periodicity, barInterval) : lastBarDate;
         
            return newBar;
        }

        public static void UpdateBar(BarData bar, BarData other)
        {

            // An open of zero or less counts as unset, so the first merge fills it; an open that
            // is already set is never replaced.
            if (bar.OpenPrice <= 0)
            {
                bar.OpenPrice = other.OpenPrice;
            }
            bar.ClosePrice = other.ClosePrice;

            if (other.HighPrice > bar.HighPrice)
            {
                bar.HighPrice = other.HighPrice;
            }
            // Low follows the same rule: zero or below counts as unset and is replaced by any
            // price.
            if (other.LowPrice < bar.LowPrice || bar.LowPrice <= 0)
            {
                bar.LowPrice = other.LowPrice;
            }

            // Volume only grows. A non-positive incoming volume leaves it alone, and a
            // non-positive existing volume is overwritten rather than added to.
            if (other.Volume > 0)
            {
                if (bar.Volume <= 0)
                {
                    bar.Volume = other.Volume;
                }
                else
                {
                    bar.Volume += other.Volume;
                }
            }
        }

        public static bool IsNewBar(int barInterval, int tickCount)
        {
            return tickCount >= barInterval;
        }

        static BarData GetOrUpdateBar(BarData previewBar, WrappedQuote quote, DateTime quoteBarTime, bool isNewBar)
        {
            var price = quote.Last;
            // A new bar is built from the quote; otherwise the previous bar is changed in place
            // and the same object is returned.
            if (isNewBar || previewBar == null)
            {
                previewBar = BarFactory.Create(quoteBarTime, price, quote.Volume, quote.AdditionalFields);
            }
            else
            {
                UpdateBar(previewBar, price, quote.Volume, quote.AdditionalFields);
            }
            return previewBar;
        }

        public static HashSet<OhlcType> UpdateBar(BarData bar, double lastPrice, double volume,
            Dictionary<string, decimal> additionalFields = null)
        {
            // Reports which fields changed, and Close is always among them. For a bar with open 0,
            // high 10 and low 8, a price of 12 yields Close, Open and High.
            var types = new HashSet<OhlcType>();

            bar.ClosePrice = lastPrice;
            types.Add(OhlcType.Close);
            if (bar.OpenPrice <= 0)
            {
                bar.OpenPrice = lastPrice;
                types.Add(OhlcType.Open);
            }

            if (lastPrice > bar.HighPrice)
            {
                bar.HighPrice = lastPrice;
                types.Add(OhlcType.High);
            }
            if (lastPrice < bar.LowPrice || bar.LowPrice <= 0)
            {
                bar.LowPrice = lastPrice;
                types.Add(OhlcType.Low);
            }

            if (volume > 0)
            {
                if (bar.Volume <= 0)
                {
                    bar.Volume = volume;
                }
                else
                {
                    bar.Volume += volume;
                }

                types.Add(OhlcType.Volume);
            }
            
            // A non-null dictionary replaces the bar's fields as a whole rather than being merged.
            if (additionalFields != null)
            {
                bar.AdditionalFields = additionalFields;
            }
            return types;
        }
    }
}
