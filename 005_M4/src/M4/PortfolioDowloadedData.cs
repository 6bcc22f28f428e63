/*
 * Describes one downloaded bar series by symbol, provider, time frame, date range and bars file,
 * marked for both .NET and protobuf-net serialization.
 */
using ProtoBuf;
using System;

namespace M4
{
    [Serializable]
    [ProtoContract]
    public class PortfolioDowloadedData
    {
        /// <summary>
        /// The protobuf field numbers identify members in stored data, so changing them breaks
        /// reading data already written.
        /// </summary>
        [ProtoMember(1)]
        public string SymbolName;
        [ProtoMember(2)]
        public string ProviderName;
        [ProtoMember(3)]
        public TimePeriod TimeFrame;
        /// <summary>
        /// Nullable, so a record may have no start date, while ToDate always has a value.
        /// </summary>
        [ProtoMember(4)]
        public DateTime? FromDate;
        [ProtoMember(5)]
        public DateTime ToDate;
        [ProtoMember(6)]
        public string BarsFile;
    }
}
