/*
 * Holds the Json.NET settings and the per-property converter the models deserialize with. The
 * settings leave dates as raw strings while reading, so the ISO converter alone turns them into
 * dates and treats values without an offset as UTC. ParseStringConverter reads each token as a
 * string, then either parses it to a long or HTML-decodes it, depending on the property type.
 */
using System;
using System.Globalization;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace NewEurovisionLyrics.Helpers
{
    public static class JSONHelpers
    {
        internal static class Converter
        {
            public static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
            {
                MetadataPropertyHandling = MetadataPropertyHandling.Ignore,
                DateParseHandling = DateParseHandling.None,
                Converters =
                {
                    new IsoDateTimeConverter { DateTimeStyles = DateTimeStyles.AssumeUniversal }
                },
            };
        }

        internal class ParseStringConverter : JsonConverter
        {
            public static readonly ParseStringConverter Singleton = new ParseStringConverter();

            public override bool CanConvert(Type t) => t == typeof(long) || t == typeof(long?);

            /// <summary>
            /// A null token gives null. For a long, text such as "2019" parses to 2019. Any other
            /// target type, or text that does not parse, ends in the exception.
            /// </summary>
            public override object ReadJson(JsonReader reader, Type t, object existingValue, JsonSerializer serializer)
            {
                if (reader.TokenType == JsonToken.Null) return null;
                var value = serializer.Deserialize<string>(reader);
                if (t == typeof(long))
                {
                    long l;
                    if (Int64.TryParse(value, out l))
                    {
                        return l;
                    }
                }
                else if (t == typeof(string))
                {
                    // Decoded twice, so doubly escaped text such as "&amp;amp;" ends up as "&".
                    return HttpUtility.HtmlDecode(HttpUtility.HtmlDecode(value));
                }

                throw new Exception();
            }

            /// <summary>
            /// Writes a number, not a string: any non-null value is cast to long first.
            /// </summary>
            public override void WriteJson(JsonWriter writer, object untypedValue, JsonSerializer serializer)
            {
                if (untypedValue == null)
                {
                    serializer.Serialize(writer, null);
                    return;
                }
                var value = (long)untypedValue;
                serializer.Serialize(writer, value);
            }
        }
    }
}
