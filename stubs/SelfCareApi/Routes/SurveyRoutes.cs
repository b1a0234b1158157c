// Stand-in for the customer survey (VoC) service the app calls through IVocSurveyClient (not
// available here): hands out the seeded survey per customer and keeps what comes back. Its routes
// are those of IVocSurveyClient, below the survey base address (here /voc).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;

namespace SelfCareApi.Routes
{
    /// <summary>
    /// Routes of the survey service.
    /// </summary>
    public static class SurveyRoutes
    {
        /// <summary>
        /// Maps the routes.
        /// </summary>
        public static void Map(RouteGroupBuilder g, Api api)
        {
            ApiState state = api.State;

            // A customer who answered or declined gets no new survey: 451, which the app takes as
            // "not now".
            g.MapGet("surveys/{customerId}", (string customerId) =>
            {
                LineRecord line = state.FindLine(customerId);
                if (line == null)
                {
                    return Results.NotFound();
                }

                SurveyRecord record = state.Surveys.Values.FirstOrDefault(s => s.CustomerId == line.Service);
                if (record != null && (record.Status == "answered" || record.Status == "terminated"))
                {
                    return Results.StatusCode(StatusCodes.Status451UnavailableForLegalReasons);
                }

                if (record == null)
                {
                    string hash = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(line.Service + state.NextId()))).Substring(0, 24).ToLowerInvariant();
                    record = new SurveyRecord { Hash = hash, CustomerId = line.Service };
                    state.Surveys[hash] = record;
                }

                JObject survey = (JObject)state.Survey.DeepClone();
                survey["hash"] = record.Hash;
                return Results.Content(survey.ToString(), "application/json");
            });

            g.MapPut("surveys/{hash}/metadata", async (HttpContext c, string hash) =>
            {
                SurveyRecord record = Find(state, hash);
                if (record == null)
                {
                    return Results.NotFound();
                }

                record.Metadata = JToken.Parse(await new StreamReader(c.Request.Body).ReadToEndAsync());
                return Results.Text(record.Hash);
            });

            g.MapPost("surveys/{hash}/activate", (string hash) => SetStatus(state, hash, "active", "opened"));
            g.MapPost("surveys/{hash}/terminate", (string hash) => SetStatus(state, hash, "active", "terminated"));

            g.MapPost("surveys/{hash}/answers", async (HttpContext c, string hash) =>
            {
                SurveyRecord record = Find(state, hash);
                if (record == null || record.Status == "answered" || record.Status == "terminated")
                {
                    return Results.NotFound();
                }

                JObject body = JObject.Parse(await new StreamReader(c.Request.Body).ReadToEndAsync());
                JArray answers = body["answers"] as JArray ?? new JArray();
                List<long> missing = state.Survey["questions"]
                    .Where(q => (long?)q["options"]?["required"] == 1)
                    .Select(q => (long)q["id"])
                    .Where(id => !answers.Any(a => (long?)a["id"] == id && !string.IsNullOrWhiteSpace((string)a["message"])))
                    .ToList();
                if (missing.Count > 0)
                {
                    return Results.BadRequest(new { error = "missing_answers", questions = missing });
                }

                record.Answers = answers;
                record.Status = "answered";
                api.Log.LogInformation("Survey {Hash} of {Customer} answered: {Answers}", hash, record.CustomerId, answers.ToString(Newtonsoft.Json.Formatting.None));
                return Results.Ok();
            });
        }

        private static SurveyRecord Find(ApiState state, string hash)
        {
            return state.Surveys.TryGetValue(hash ?? string.Empty, out SurveyRecord record) ? record : null;
        }

        private static IResult SetStatus(ApiState state, string hash, string from, string to)
        {
            SurveyRecord record = Find(state, hash);
            if (record == null || (record.Status != from && record.Status != "opened"))
            {
                return Results.NotFound();
            }

            record.Status = to;
            return Results.Ok();
        }
    }
}
