/*
 * Turns any JSON value into text for members typed string: numbers are formatted, strings pass
 * through and other values are re-parsed. Write emits the value's ToString as a JSON string.
 */
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace eInvoice.Models
{
    /// <summary>
    /// Json Serializer/Deserializer that allows number to string conversions
    /// </summary>
    public class AutoNumberToStringConverter : JsonConverter<object>
    {
        public override bool CanConvert(Type typeToConvert) => typeof(string) == typeToConvert;

        public override object Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            if (reader.TokenType == JsonTokenType.Number)
            {
                // Integers that fit Int64 keep their exact digits, so 42 gives "42". Anything
                // else, such as 3.5, goes through double with the invariant culture, so it prints
                // as "3.5" and never "3,5".
                if (reader.TryGetInt64(out Int64 l))
                {
                    return l.ToString();
                }
                else
                {
                    return reader.GetDouble().ToString(CultureInfo.InvariantCulture);
                }
            }

            if (reader.TokenType == JsonTokenType.String)
            {
                return reader.GetString();
            }

            // ParseValue also moves the reader past the value, as a converter must. Objects and
            // arrays come back as their JSON text.
            using (JsonDocument doc = JsonDocument.ParseValue(ref reader))
            {
                return doc.RootElement.Clone().ToString();
            }
        }

        public override void Write(Utf8JsonWriter writer, object value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(value.ToString());
        }
    }
}
