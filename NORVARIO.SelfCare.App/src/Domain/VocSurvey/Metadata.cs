using System.Text.Json.Serialization;

namespace NORVARIO.SelfCare.App.Domain.VocSurvey
{
    /// <summary>
    /// What the app tells the survey service about the device the survey runs on.
    /// </summary>
    public class Metadata
    {
        [JsonPropertyName("platform")]
        public string Platform { get; set; }

        [JsonPropertyName("app_version")]
        public string AppVersion { get; set; }

        [JsonPropertyName("device")]
        public string Device { get; set; }
    }
}
