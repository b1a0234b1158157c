/*
 * Deserializes a JSON object whose "answers" array maps to AnswerList. The constructor starts the
 * list empty, so plain construction never leaves it null.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace NORVARIO.SelfCare.App.Domain.VocSurvey
{
    public class Answers
    {
        public static Answers FromJson(string json) => JsonSerializer.Deserialize<Answers>(json);

        [JsonPropertyName("answers")]
        public List<Answer> AnswerList { get; set; }

        public Answers()
        {
            AnswerList = new List<Answer>();
        }
    }
}
