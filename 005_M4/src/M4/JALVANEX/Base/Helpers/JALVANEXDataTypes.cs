/*
 * Defines the shapes that JALVANEX responses are read into and that the basket cache is stored as.
 * Responses arrive as JSON whose property names ("?xml", "@xmlns:...") follow the form Json.NET
 * produces when it converts XML to JSON. Message holds an ArrayOfD of per-security ratio and
 * momentum series and an ArrayOfP with one benchmark price series. JALVANEXManager reads those
 * lists into a JALVANEXDataSelection, which is written to disk, together with its item types,
 * through the ProtoBuf contracts. ListJsonConverter lets a list field arrive either as a JSON
 * array or as a single object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using M4.JALVANEX.Base.Helpers.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace M4.JALVANEX.Base.Helpers
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class ArrayOfD
    {
        [JsonProperty("@xmlns:xsd")]
        public string XmlnsXsd { get; set; }

        [JsonProperty("@xmlns:xsi")]
        public string XmlnsXsi { get; set; }

        /// <summary>
        /// A lone D element arrives as an object, not an array, and the converter wraps it in a
        /// one-element list.
        /// </summary>
        [JsonProperty("D")]
        [JsonConverter(typeof(ListJsonConverter<JALVANEXDictionary>))]
        public List<JALVANEXDictionary> Values { get; set; }
    }

    public class ArrayOfP
    {
        [JsonProperty("@xmlns:xsd")]
        public string XmlnsXsd { get; set; }

        [JsonProperty("@xmlns:xsi")]
        public string XmlnsXsi { get; set; }

        [JsonProperty("P")]
        public P P { get; set; }
    }

    /// <summary>
    /// Carries the whole parsed response; JALVANEXManager.GetPrices and GetData read
    /// Message.Prices.P and Message.JALVANEXValues.Values from it.
    /// </summary>
    public class JALVANEXResult : EventArgs
    {
        [JsonProperty("MessageType")]
        public string MessageType { get; set; }

        [JsonProperty("Message")]
        public Message Message { get; set; }
        
        /// <summary>
        /// Serializes only Message, so MessageType does not appear in the text.
        /// </summary>
        public override string ToString()
        {
            return JsonConvert.SerializeObject(Message).Trim();
        }
    }

    public class K
    {
        [JsonProperty("S")]
        public string Symbol { get; set; }

        [JsonProperty("TF")]
        public string TimeFrame { get; set; }

        public override string ToString()
        {
            return Symbol + " " + TimeFrame;
        }
    }

    [Serializable]
    [ProtoBuf.ProtoContract]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class JALVANEXDataItem
    {
        /// <summary>
        /// These member numbers are also part of the cache file format, because lists of this type
        /// are stored in JALVANEXDataSelection.Data.
        /// </summary>
        [ProtoBuf.ProtoMember(1)]
        [JsonProperty("DT")]
        [JsonConverter(typeof(DateTimeJsonConverter))]
        public DateTime DateTime { get; set; }

        [ProtoBuf.ProtoMember(2)]
        [JsonProperty("R")]
        public float JALVANEXRatio { get; set; }

        [ProtoBuf.ProtoMember(3)]
        [JsonProperty("M")]
        public float JALVANEXMomentum { get; set; }

        public override string ToString()
        {
            return $"{DateTime} R: {JALVANEXRatio} M: {JALVANEXMomentum}";
        }
    }

    /// <summary>
    /// These ProtoMember numbers define the cache file format. Renumbering or retyping a member
    /// makes existing cache files unreadable, and GetCacheJALVANEXData then returns null.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract]
    public class JALVANEXDataSelection
    {
        [ProtoBuf.ProtoMember(1)]
        public string BasketName { get; set; }

        [ProtoBuf.ProtoMember(2)]
        public ManagerPeriodicity Periodicity { get; set; }

        [ProtoBuf.ProtoMember(3)]
        public int Interval { get; set; }

        /// <summary>
        /// Time the cache was written, or MinValue when it held no prices. GetJALVANEX compares it with
        /// DateTime.Now to decide freshness.
        /// </summary>
        [ProtoBuf.ProtoMember(4)]
        public DateTime LastDate { get; set; }

        /// <summary>
        /// Keyed by security. RestoreHistory and the trimming in GetJALVANEX replace these lists
        /// but keep the keys.
        /// </summary>
        [ProtoBuf.ProtoMember(5)]
        public Dictionary<SymbolSecurity, List<JALVANEXDataItem>> Data { get; set; }

        /// <summary>
        /// Keyed by the benchmark symbol name, which GetPrices takes from P.K.Symbol.
        /// </summary>
        [ProtoBuf.ProtoMember(6)]
        public Dictionary<string, List<JALVANEXPriceDataItem>> Prices { get; set; }
    }

    [Serializable]
    [ProtoBuf.ProtoContract]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class JALVANEXPriceDataItem
    {
        [ProtoBuf.ProtoMember(1)]
        [JsonProperty("DT")]
        [JsonConverter(typeof(DateTimeJsonConverter))]
        public DateTime Date { get; set; }

        [ProtoBuf.ProtoMember(2)]
        [JsonProperty("P")]
        public float Price { get; set; }

        public override string ToString()
        {
            return $"{Date} {Price}";
        }
    }

    /// <summary>
    /// GetJALVANEX treats a result whose Prices is null as a failed download, so a response without
    /// ArrayOfP is dropped even if it carries ArrayOfD.
    /// </summary>
    public class Message
    {
        [JsonProperty("?xml")]
        public Xml Xml { get; set; }

        [JsonProperty("ArrayOfD")]
        public ArrayOfD JALVANEXValues { get; set; }

        [JsonProperty("ArrayOfP")]
        public ArrayOfP Prices { get; set; }
    }

    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class P
    {
        [JsonProperty("K")]
        public K K { get; set; }

        [JsonProperty("V")]
        [JsonConverter(typeof(ListJsonConverter<JALVANEXPriceDataItem>))]
        public List<JALVANEXPriceDataItem> V { get; set; }

        public override string ToString()
        {
            return K.ToString();
        }
    }

    /// <summary>
    /// Reads a value that may be either a JSON array or one object into a List&lt;T&gt;, because
    /// XML-to-JSON conversion yields an object when a repeated element occurs only once. Writing is
    /// switched off, so serialization falls back to the default list output.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    class ListJsonConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(List<T>);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken token = JToken.Load(reader);
            if (token.Type == JTokenType.Array)
            {
                return token.ToObject<List<T>>();
            }
            // A lone object, such as a single V entry, becomes a one-element list instead of
            // failing to bind.
            return new List<T> { token.ToObject<T>() };
        }

        /// <summary>
        /// With CanWrite false, Json.NET does not call WriteJson during ordinary serialization, so
        /// the exception below is not reached that way.
        /// </summary>
        public override bool CanWrite => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Holds one security's series. GetData uses Key as its dictionary key, so an equal key from a
    /// later benchmark result replaces this list.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class JALVANEXDictionary
    {
        [JsonProperty("K")]
        public SymbolSecurity Key { get; set; }

        [JsonProperty("V")]
        [JsonConverter(typeof(ListJsonConverter<JALVANEXDataItem>))]
        public List<JALVANEXDataItem> Values { get; set; }

        public override string ToString()
        {
            return Key.ToString();
        }
    }
}
