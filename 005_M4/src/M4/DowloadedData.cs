/*
 * Protobuf- and binary-serializable record of one downloaded bar series: symbol, provider, time
 * frame, optional start date, end date and the file holding the bars.
 */
using ProtoBuf;
using System;

namespace M4
{
    [Serializable]
    [ProtoContract]
    public class DowloadedData
    {
        [ProtoMember(1)]
        public string SymbolName;

        [ProtoMember(2)]
        public string ProviderName;

        [ProtoMember(3)]
        public TimePeriod TimeFrame;

        [ProtoMember(4)]
        public DateTime? FromDate;

        [ProtoMember(5)]
        public DateTime ToDate;

        [ProtoMember(6)]
        public string BarsFile;
    }
}
