/*
 * Holds option settings read from and written to JSON. Every numeric field accepts either a JSON
 * number or a quoted numeric string when read, and is always written back as a string. Only the
 * required count is non-nullable, so it is always emitted; the other fields are skipped on write
 * when null.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace NORVARIO.SelfCare.App.Domain.VocSurvey
{
    public class Options
    {
        /// <summary>
        /// A missing required key leaves 0, and a value of 3 is written as "3". A non-numeric
        /// string such as "x" makes deserialization throw JsonException.
        /// </summary>
        [JsonPropertyName("required")]
        [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.WriteAsString)]
        public long OptionsRequired { get; set; }

        /// <summary>
        /// Null omits the key on write, so a payload read without is_multichoice is written back
        /// without it too.
        /// </summary>
        [JsonPropertyName("is_multichoice")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.WriteAsString)]
        public long? IsMultichoice { get; set; }

        [JsonPropertyName("start_from_0")]
        [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.WriteAsString)]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public long? StartFrom0 { get; set; }

        [JsonPropertyName("min")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.WriteAsString)]
        public long? Min { get; set; }

        [JsonPropertyName("max")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.WriteAsString)]
        public long? Max { get; set; }

        [JsonPropertyName("number")]
        [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString | JsonNumberHandling.WriteAsString)]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public long? Number { get; set; }

        /// <summary>
        /// RenderType takes JSON strings only. Unlike the numeric fields it has no number handling,
        /// so a bare number here fails to read.
        /// </summary>
        [JsonPropertyName("render_type")]
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string RenderType { get; set; }
    }
}
