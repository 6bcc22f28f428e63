/*
 * Newtonsoft converter for long and long? values that travel as JSON strings. Reading deserializes
 * the token as a string and parses it; writing emits the number as text.
 */
namespace M4.Trading.TDAmeritrade.Models.Responses
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// Holds a long that travels in JSON as a string, e.g. "requestid": "12".
    /// </summary>
    public class ParseStringConverter : JsonConverter
    {
        public override bool CanConvert(Type t) => t == typeof(long) || t == typeof(long?);

        public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer)
        {
            // A JSON null becomes null, which only a long? target can hold.
            if (reader.TokenType == JsonToken.Null)
                return null;
            var value = serializer.Deserialize<string>(reader);
            // "12" gives 12L. "1.5", "abc" or a value outside the long range fails TryParse and
            // throws with the offending text.
            if (long.TryParse(value, out long l))
                return l;
            throw new JsonSerializationException("Cannot unmarshal type long from \"" + value + "\"");
        }

        public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
        {
            if (untypedValue == null)
            {
                // Null is written as a JSON null, not as a string.
                serializer.Serialize(writer, null);
                return;
            }
            serializer.Serialize(writer, ((long)untypedValue).ToString());
        }
    }
}
