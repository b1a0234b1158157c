/*
 * Maps one JSON answer entry with a 64-bit numeric id and string value and name fields.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace NORVARIO.SelfCare.App.Domain.VocSurvey
{
    public class PredefinedAnswer
    {
        [JsonPropertyName("id")]
        public long Id { get; set; }

        [JsonPropertyName("value")]
        public string Value { get; set; }

        [JsonPropertyName("name")]
        public string Name { get; set; }
    }
}
