/*
 * Maps the JSON keys text and error onto two string properties for serialization.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace NORVARIO.SelfCare.App.Domain.VocSurvey
{
    public class Language
    {
        [JsonPropertyName("text")]
        public string Text { get; set; }

        [JsonPropertyName("error")]
        public string Error { get; set; }
    }
}
