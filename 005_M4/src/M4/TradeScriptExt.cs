/*
 * Moves bars between BarData and a TradeScript IDataAppendAble record store. Appending or editing
 * a record takes a bar's date, prices and volume, and reading a record back builds a bar through
 * BarFactory.
 */
using Modulus.TradeScript;
using System;
using CommonObjects;

namespace M4
{
    public static class TradeScriptExt
    {
        public static void AppendBar(this IDataAppendAble alert, BarData bar)
        {
            var volume = bar.Volume;
            // Exactly this volume value is stored as 0; EditBar does not apply the same
            // replacement.
            if (volume == -987654321) volume = 0;
            // The double volume is rounded to a long. Math.Round uses banker's rounding by
            // default, so 2.5 becomes 2.
            alert.AppendRecord(bar.TradeDate, bar.OpenPrice, bar.HighPrice, bar.LowPrice, bar.ClosePrice, (long)Math.Round(volume));
        }
        public static void EditBar(this IDataAppendAble alert, BarData bar)
        {
            alert.EditRecord(bar.TradeDate, bar.OpenPrice, bar.HighPrice, bar.LowPrice, bar.ClosePrice, (long)Math.Round(bar.Volume));
        }
        /// <summary>
        /// The record's values come back through ref arguments into zeroed locals, and BarFactory
        /// then builds the bar from them.
        /// </summary>
        public static BarData GetBar(this IDataAppendAble appendAble,int index)
        {
            var tradeDate = new DateTime();
            double openPrice = 0;
            double highPrice = 0;
            double lowPrice = 0;
            double closePrice = 0;
            long volume = 0;
            appendAble.GetRecordByIndex(index, ref tradeDate, ref openPrice, ref highPrice, ref lowPrice, ref closePrice,
                ref volume);
            var bar = BarFactory.Create(tradeDate, openPrice, highPrice, lowPrice, closePrice, volume);
            return bar;
        }
        public static BarData GetLastBar(this IDataAppendAble appendAble)
        {
            // Passes RecordCount itself as the index.
            return GetBar(appendAble, appendAble.RecordCount);
        }
    }
}
