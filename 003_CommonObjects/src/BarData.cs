/*
 * Holds one price bar (date, open/high/low/close, volume and named decimal extras) in a form that
 * both protobuf-net and .NET binary serialization can carry. BarData's constructor is internal, so
 * code outside this assembly builds bars through BarFactory. Each factory overload fills in
 * defaults and forwards to the seven-argument Create, which is the only place a bar is actually
 * built. A single price becomes open, high, low and close alike. No factory method sets JDate, so
 * it stays 0 unless assigned afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace CommonObjects
{
    [Serializable]
    [ProtoContract]
    public class BarData : ICloneable
    {
        /// <summary>
        /// Bar's Date
        /// </summary>
        [ProtoMember(1)]
        public DateTime TradeDate;

        /// <summary>
        /// Bar's Date in Julian Calendar Format
        /// </summary>
        [ProtoMember(2)]
        public double JDate;

        /// <summary>
        /// Open Price of the bar
        /// </summary>
        [ProtoMember(3)]
        public double OpenPrice;

        /// <summary>
        /// High Price of the bar
        /// </summary>
        [ProtoMember(4)]
        public double HighPrice;

        /// <summary>
        /// Low Price of the bar
        /// </summary>
        [ProtoMember(5)]
        public double LowPrice;

        /// <summary>
        /// Close Price of the bar
        /// </summary>
        [ProtoMember(6)]
        public double ClosePrice;

        /// <summary>
        /// Bar's Volume
        /// </summary>
        [ProtoMember(7)]
        public double Volume;

        /// <summary>
        /// Defaults to an empty dictionary so callers can add fields without a null check; a
        /// factory call passing null also ends with an empty one.
        /// </summary>
        [ProtoMember(8)]
        public Dictionary<string, decimal> AdditionalFields = new Dictionary<string, decimal>();


        /// <summary>
        /// Internal so that outside assemblies must go through BarFactory; protobuf-net can still
        /// use it when deserializing.
        /// </summary>
        internal BarData()
        {
            
        }

        public override string ToString()
        {
            // JDate and AdditionalFields are left out of the text.
            return string.Format("TradeDate: {0}, OpenPrice: {1}, HighPrice: {2}, LowPrice: {3}, ClosePrice: {4}, Volume: {5}", TradeDate, OpenPrice, HighPrice, LowPrice, ClosePrice, Volume);
        }

        public BarData Clone()
        {
            // MemberwiseClone copies every field, so without the next line the clone would share
            // this bar's dictionary.
            var clone = (BarData) MemberwiseClone();
            // Gives the clone its own dictionary, so adding or changing an extra field on one bar
            // leaves the other unchanged.
            clone.AdditionalFields = new Dictionary<string, decimal>(AdditionalFields);
            return clone;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }

    public class BarFactory
    {
        public static BarData Create()
        {
            // Gives a bar dated DateTime.MinValue with all four prices and the volume at 0.
            return Create(default(DateTime), 0, 0);
        }

        public static BarData Create(DateTime tradeTime)
        {
            return Create(tradeTime, 0, 0);
        }

        public static BarData Create(BarData bar)
        {
            // Unlike Clone, the new bar keeps the same AdditionalFields instance as the source
            // bar, so changes to one show in the other.
            return Create(bar.TradeDate, bar.OpenPrice, bar.HighPrice, bar.LowPrice, bar.ClosePrice, bar.Volume, bar.AdditionalFields);
        }

        public static BarData Create(WrappedQuote quote)
        {
            // The quote's int Volume widens to double, and Last fills all four prices, e.g. Last
            // 12.5 gives O=H=L=C=12.5.
            return Create(quote.Timestamp, quote.Last, quote.Volume, quote.AdditionalFields);
        }

        public static BarData Create(DateTime barDateTime, double lastPrice, double volume, Dictionary<string, decimal> additionalFields = null)
        {
            return Create(barDateTime, lastPrice, lastPrice, lastPrice, lastPrice, volume, additionalFields);
        }

        public static BarData Create(DateTime barDateTime, double openPrice, double highPrice, double lowPrice, double closePrice, double volume, Dictionary<string, decimal> additionalFields = null)
        {
            var barData = new BarData()
            {
                TradeDate = barDateTime,
                OpenPrice = openPrice,
                HighPrice = highPrice,
                LowPrice = lowPrice,
                ClosePrice = closePrice,
                Volume = volume,
                AdditionalFields = additionalFields ?? new Dictionary<string, decimal>()
            };

            return barData;
        }



        public static BarData Create(DateTime barDateTime, BarData bar)
        {
            // Copies the prices, volume and dictionary reference from bar but takes its date from
            // barDateTime.
            return Create(barDateTime, bar.OpenPrice, bar.HighPrice, bar.LowPrice, bar.ClosePrice, bar.Volume, bar.AdditionalFields);
        }
    }


}
