using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace NORVARIO.SelfCare.App.Domain.VocSurvey
{
    /// <summary>
    /// One survey question. Type names the control: "QuestionScalableDIGI" (a scale picked from
    /// Options) or "QuestionOpenDIGI" (free text).
    /// </summary>
    public class Question
    {
        [JsonPropertyName("id")]
        public long Id { get; set; }

        [JsonPropertyName("type")]
        public string Type { get; set; }

        [JsonPropertyName("language")]
        public Language Language { get; set; }

        [JsonPropertyName("options")]
        public Options Options { get; set; }

        [JsonPropertyName("predefined_answers")]
        public List<PredefinedAnswer> PredefinedAnswers { get; set; }
    }
}
