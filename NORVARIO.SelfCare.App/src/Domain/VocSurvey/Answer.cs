using System.Text.Json.Serialization;

namespace NORVARIO.SelfCare.App.Domain.VocSurvey
{
    /// <summary>
    /// The customer's answer to one question. IsRequired is the app's own check and is not sent.
    /// </summary>
    public class Answer
    {
        [JsonPropertyName("id")]
        public long Id { get; set; }

        [JsonPropertyName("message")]
        public string Message { get; set; }

        [JsonIgnore]
        public bool IsRequired { get; set; }
    }
}
