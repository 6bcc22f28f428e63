namespace M4.Data_Feed.Feeds.TDAmeritrade.Models.Responses
{
    using M4.Trading.TDAmeritrade.Models.Requests;
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// Shared JSON settings of the broker's requests and responses. Dates stay strings (the models
    /// parse them where needed) and the string-backed code types travel as their text.
    /// </summary>
    public static class Converter
    {
        public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
        {
            MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
            DateParseHandling = DateParseHandling.None,
            NullValueHandling = NullValueHandling.Ignore,
            Converters = { new BaseTDAEnumConverter() }
        };

        /// <summary>
        /// Writes a BaseTDAEnum as its text, e.g. TDASession.Normal as "NORMAL"; reading goes through
        /// the type's implicit conversion from string.
        /// </summary>
        private class BaseTDAEnumConverter : JsonConverter
        {
            public override bool CanConvert(Type t) => typeof(BaseTDAEnum).IsAssignableFrom(t);

            public override bool CanRead => false;

            public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer)
            {
                throw new NotSupportedException();
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                writer.WriteValue(value.ToString());
            }
        }
    }
}
