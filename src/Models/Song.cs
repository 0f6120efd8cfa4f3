/*
 * Deserialized shape of one lyrics entry, read from a JSON array through FromJson. Every field
 * goes through ParseStringConverter, so numeric fields arrive as strings and become longs, while
 * text fields are HTML-decoded twice.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using NewEurovisionLyrics.Helpers;
using static NewEurovisionLyrics.Helpers.JSONHelpers;

namespace NewEurovisionLyrics.Models
{
    public class Song
    {

        [JsonProperty("year")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long Year { get; set; }

        [JsonProperty("country")]
        [JsonConverter(typeof(ParseStringConverter))]
        public string Country { get; set; }

        [JsonProperty("countryName")]
        [JsonConverter(typeof(ParseStringConverter))]
        public string CountryName { get; set; }

        [JsonProperty("languaje")]
        [JsonConverter(typeof(ParseStringConverter))]
        public string Languaje { get; set; }

        [JsonProperty("lyrics")]
        [JsonConverter(typeof(ParseStringConverter))]
        public string Lyrics { get; set; }

        /// <summary>
        /// Parsed from its string form, so "1" becomes 1. Non-numeric text throws during
        /// deserialization.
        /// </summary>
        [JsonProperty("istranslation")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long Istranslation { get; set; }

        [JsonProperty("ismain")]
        [JsonConverter(typeof(ParseStringConverter))]
        public long Ismain { get; set; }

        [JsonProperty("song")]
        [JsonConverter(typeof(ParseStringConverter))]
        public string SongName { get; set; }

        [JsonProperty("artist")]
        [JsonConverter(typeof(ParseStringConverter))]
        public string Artist { get; set; }

        [JsonProperty("videoUrl")]
        [JsonConverter(typeof(ParseStringConverter))]
        public string VideoUrl { get; set; }

        /// <summary>
        /// Image file name built from the country code: Country "se" gives "se.png", and a null
        /// Country gives ".png".
        /// </summary>
        public string Flag => Country + ".png";

        /// <summary>
        /// Expects a JSON array at the top level and returns the deserialized List itself.
        /// </summary>
        internal static IEnumerable<Song> FromJson(string json) => JsonConvert.DeserializeObject<List<Song>>(json, Converter.Settings);
    }
}
