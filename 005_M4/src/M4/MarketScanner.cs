/*
 * Holds two data classes marked for both binary and protobuf serialization: a scanner's settings
 * (name, feed, symbols, indicator columns, data files per downloaded time frame) and the signal
 * dates found for one symbol, time frame and indicator column.
 */
using CommonObjects;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace M4
{
    [Serializable]
    [ProtoContract]
    public class MarketScanner
    {
        /// <summary>
        /// Protobuf tags are matched by number, not by declaration order, so existing numbers must
        /// stay unchanged to read stored data.
        /// </summary>
        [ProtoMember(6)]
        public string SelectedFeed;
        /// <summary>
        /// Excluded from both serializers, so this is left at its default after loading and must be
        /// set again.
        /// </summary>
        [NonSerialized]
        [ProtoIgnore]
        public TimeFrame TimeFrame;

        [ProtoMember(1)]
        public string Name;

        [ProtoMember(4)]
        public List<StructuredSymbol> Symbols = new List<StructuredSymbol>();

        [ProtoMember(5)]
        public Dictionary<string, string> IndicatorColumns = new Dictionary<string, string>();

        [ProtoMember(7)]
        public Dictionary<DownloadedTimeFrame, string> DataFilesByTimeFrame = new Dictionary<DownloadedTimeFrame, string>();
        

    }

    [Serializable]
    [ProtoContract]
    public class MarketScannerSignals
    {
        [ProtoMember(1)]
        public ManagerSymbol Symbol;
        [ProtoMember(3)]
        public TimeFrame TimeFrame;
        [ProtoMember(4)]
        public string IndicatorColumn;

        [ProtoMember(2)]
        public  List<DateTime> SignalDates = new List<DateTime>();

        /// <summary>
        /// Nullable, so an unset value is distinct from any real date.
        /// </summary>
        [ProtoMember(5)]
        public DateTime? LastCalculatedDate;
    }



    
}
