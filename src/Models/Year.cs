/*
 * Deserialized contest year with its host country, city and three show dates, read from a JSON
 * array through FromJson.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using static NewEurovisionLyrics.Helpers.JSONHelpers;

namespace NewEurovisionLyrics.Models
{

    public class Year
    {
        [JsonProperty("year")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long YearYear { get; set; }

        [JsonProperty("country")]
        public string Country { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        /// <summary>
        /// Date strings reach IsoDateTimeConverter unparsed because DateParseHandling is None.
        /// Strings without an offset are taken as UTC.
        /// </summary>
        [JsonProperty("semi1date")]
        public DateTimeOffset Semi1Date { get; set; }

        [JsonProperty("semi2date")]
        public DateTimeOffset Semi2Date { get; set; }

        [JsonProperty("finaldate")]
        public DateTimeOffset Finaldate { get; set; }

        internal static IEnumerable<Year> FromJson(string json) => JsonConvert.DeserializeObject<List<Year>>(json, Converter.Settings);
    }
}
