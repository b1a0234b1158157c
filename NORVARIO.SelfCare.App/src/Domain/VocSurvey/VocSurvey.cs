using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NORVARIO.SelfCare.App.Domain.VocSurvey
{
    /// <summary>
    /// A survey offered to the customer. Its hash identifies it in every later call (metadata,
    /// answers).
    /// </summary>
    public class VocSurvey
    {
        [JsonPropertyName("hash")]
        public string Hash { get; set; }

        [JsonPropertyName("questions")]
        public List<Question> Questions { get; set; } = new List<Question>();

        [JsonPropertyName("settings")]
        public Settings Settings { get; set; }
    }
}
