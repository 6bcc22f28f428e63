/*
 * Reads JSON string tokens as DateTime values using the shared Format and the invariant culture.
 * Non-string tokens read as null. CanWrite is false, so Json.NET never calls WriteJson and
 * serializes values its own way.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Globalization;

namespace M4.JALVANEX.Base.Helpers.Converters
{
    class DateTimeJsonConverter : JsonConverter
    {
        /// <summary>
        /// Static, so a change applies to every use of this converter. The default expects an
        /// eight-digit year, month and day with no separators.
        /// </summary>
        public static string Format { get; set; } = "yyyyMMdd";

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            JToken token = JToken.Load(reader);
            if (token.Type == JTokenType.String)
            {
                string value = token.ToObject<string>();
                // ParseExact throws FormatException when the text does not match Format exactly,
                // including any extra characters.
                return DateTime.ParseExact(value, Format, CultureInfo.InvariantCulture);
            }
            return null;
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
