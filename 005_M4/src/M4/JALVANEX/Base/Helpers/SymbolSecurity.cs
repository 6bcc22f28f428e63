/*
 * Holds a benchmark, underlying and time frame triple. protobuf-net serializes it with fixed field
 * numbers and Json.NET under short property names. Equals and GetHashCode compare by value, so
 * equal triples act as the same key in hashed collections.
 */
using Newtonsoft.Json;
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace M4.JALVANEX.Base.Helpers
{
    [Serializable]
    [ProtoContract]
    public class SymbolSecurity
    {
        /// <summary>
        /// The proto field numbers and JSON names form the stored format, so changing them stops
        /// existing data from reading back.
        /// </summary>
        [ProtoMember(1)]
        [JsonProperty("B")]
        public string Benchmark { get; set; }
        [ProtoMember(2)]
        [JsonProperty("U")]
        public string Underlying { get; set; }
        [ProtoMember(3)]
        [JsonProperty("TF")]
        public string TimeFrame { get; set; }

        /// <summary>
        /// Uses ordinal string equality on all three fields. Two nulls in the same field count as
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var item = obj as SymbolSecurity;
            return item != null
                   && Benchmark == item.Benchmark
                   && Underlying == item.Underlying
                   && TimeFrame == item.TimeFrame;
        }

        public override int GetHashCode()
        {
            // Folds the three field hashes together with a multiplier, so objects that Equals
            // treats as equal get equal codes. A null field hashes as 0 through the default
            // comparer, and the arithmetic wraps on overflow.
            var hashCode = 472015;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Benchmark);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Underlying);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(TimeFrame);
            return hashCode;
        }
        public override string ToString()
        {
            return "B:" + Benchmark + " U:" + Underlying + " TF:" + TimeFrame;
        }
    }
}
