// Stand-in for the operator's self-care web API (not available here): request binding, JSON answers,
// error bodies, tokens, verification codes and small PDF documents shared by the routes.
// Written from this project's web client (Bravinor.A1.SelfCare.Client.WebApi) and model classes (Bravinor.A1.SelfCare.Model).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelfCareApi
{
    /// <summary>
    /// An error answered with its HTTP status and the error body the client's RestClient reads.
    /// </summary>
    public class ApiError : Exception
    {
        /// <summary>
        /// Creates an error with the status, the error code and its message.
        /// </summary>
        public ApiError(int status, string code, string message, List<ValidationError> validationErrors = null) : base(message)
        {
            Status = status;
            Code = code;
            ValidationErrors = validationErrors;
        }

        /// <summary>
        /// The HTTP status answered.
        /// </summary>
        public int Status { get; }

        /// <summary>
        /// The error code the app translates.
        /// </summary>
        public string Code { get; }

        /// <summary>
        /// Field errors of a ModelStateNotValid answer.
        /// </summary>
        public List<ValidationError> ValidationErrors { get; }
    }

    /// <summary>
    /// The helpers every route uses: binding, answers, errors, tokens and verification codes.
    /// </summary>
    public class Api
    {
        private readonly byte[] _key = RandomNumberGenerator.GetBytes(32);
        private readonly Random _random = new Random();

        /// <summary>
        /// Creates the helpers over the state and the server's log.
        /// </summary>
        public Api(ApiState state, ILogger log)
        {
            State = state;
            Log = log;
        }

        /// <summary>
        /// The in-memory state.
        /// </summary>
        public ApiState State { get; }

        /// <summary>
        /// The server's log, where SMS and e-mail codes are written for the tester.
        /// </summary>
        public ILogger Log { get; }

        /// <summary>
        /// A 400 answer with an error code.
        /// </summary>
        public static ApiError Bad(string code, string message) => new ApiError(400, code, message);

        /// <summary>
        /// A 404 answer with an error code.
        /// </summary>
        public static ApiError NotFound(string code, string message) => new ApiError(404, code, message);

        /// <summary>
        /// A 403 answer with an error code.
        /// </summary>
        public static ApiError Forbidden(string code, string message) => new ApiError(403, code, message);

        /// <summary>
        /// A 400 ModelStateNotValid answer listing the invalid fields, or null when there are none.
        /// </summary>
        public static ApiError Invalid(List<ValidationError> errors)
        {
            return errors.Count == 0 ? null : new ApiError(400, "ModelStateNotValid", "The request is not valid.", errors);
        }

        /// <summary>
        /// One field error.
        /// </summary>
        public static ValidationError Field(string property, string code, string message)
        {
            return new ValidationError { PropertyName = property, ErrorCode = code, ErrorMessage = message };
        }

        /// <summary>
        /// Binds a request object from the query string, the route values and the JSON body, in
        /// that order, so the body wins.
        /// </summary>
        public static async Task<T> ReadAsync<T>(HttpContext c)
        {
            JObject o = new JObject();
            foreach (KeyValuePair<string, Microsoft.Extensions.Primitives.StringValues> q in c.Request.Query)
            {
                string[] values = q.Value.Where(v => !string.IsNullOrEmpty(v)).ToArray();
                if (values.Length == 1)
                {
                    o[q.Key] = values[0];
                }
                else if (values.Length > 1)
                {
                    o[q.Key] = new JArray(values);
                }
            }

            foreach (KeyValuePair<string, object> r in c.Request.RouteValues)
            {
                o[r.Key] = r.Value?.ToString();
            }

            string body = await new StreamReader(c.Request.Body).ReadToEndAsync();
            if (!string.IsNullOrWhiteSpace(body))
            {
                JToken token = JToken.Parse(body);
                if (token is JObject bodyObject)
                {
                    o.Merge(bodyObject, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace });
                }
            }

            return o.ToObject<T>();
        }

        /// <summary>
        /// A JSON answer written with Newtonsoft and the model's own attributes.
        /// </summary>
        public static IResult Json(object value)
        {
            return Results.Content(JsonConvert.SerializeObject(value), "application/json", Encoding.UTF8);
        }

        /// <summary>
        /// Writes an error as the status and the ErrorModel body.
        /// </summary>
        public static async Task WriteErrorAsync(HttpContext c, int status, string code, string message, List<ValidationError> validationErrors)
        {
            ErrorModel error = new ErrorModel
            {
                ErrorCode = code,
                ErrorMessage = message,
                LocalizedErrorMessage = message,
                ValidationErrors = validationErrors ?? new List<ValidationError>(),
            };
            c.Response.StatusCode = status;
            c.Response.ContentType = "application/json";
            await c.Response.WriteAsync(JsonConvert.SerializeObject(error));
        }

        /// <summary>
        /// Issues a signed access token (a JWT, as the app reads its expiry) for a session.
        /// </summary>
        public string IssueToken(Session session, out DateTime expires)
        {
            expires = DateTime.UtcNow.AddMinutes(session.Scope == Session.Full ? State.TokenMinutes : 15);
            JObject header = new JObject { ["alg"] = "HS256", ["typ"] = "JWT" };
            JObject payload = new JObject
            {
                ["sub"] = session.Username ?? session.Service,
                ["sid"] = session.Id,
                ["scope"] = session.Scope,
                ["svc"] = session.Service,
                ["iat"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
                ["exp"] = new DateTimeOffset(expires).ToUnixTimeSeconds(),
                ["jti"] = Guid.NewGuid().ToString("N"),
            };
            string data = Base64Url(Encoding.UTF8.GetBytes(header.ToString(Formatting.None))) + "." + Base64Url(Encoding.UTF8.GetBytes(payload.ToString(Formatting.None)));
            return data + "." + Sign(data);
        }

        /// <summary>
        /// Starts a session and stores it.
        /// </summary>
        public Session StartSession(string username, string service, string scope)
        {
            Session session = new Session
            {
                Id = Guid.NewGuid().ToString("N"),
                Username = username,
                Service = service,
                Scope = scope,
                RefreshToken = Base64Url(RandomNumberGenerator.GetBytes(32)),
            };
            State.Sessions[session.Id] = session;
            return session;
        }

        /// <summary>
        /// Reads a token's payload when its signature is this server's, whatever its expiry.
        /// </summary>
        public JObject ReadToken(string token)
        {
            string[] parts = (token ?? string.Empty).Split('.');
            if (parts.Length != 3 || Sign(parts[0] + "." + parts[1]) != parts[2])
            {
                return null;
            }

            return JObject.Parse(Encoding.UTF8.GetString(FromBase64Url(parts[1])));
        }

        /// <summary>
        /// Checks the bearer token and returns its session: 401 TokenExpired when it has expired,
        /// 401 Unauthorized when it is missing, not ours, of a closed session or of another scope.
        /// </summary>
        public Session Auth(HttpContext c, params string[] scopes)
        {
            string header = c.Request.Headers.Authorization.ToString();
            string token = header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? header.Substring(7).Trim() : null;
            JObject payload = ReadToken(token);
            if (payload == null || !State.Sessions.TryGetValue((string)payload["sid"], out Session session))
            {
                throw new ApiError(401, "Unauthorized", "Authorization has been denied for this request.");
            }

            if (DateTimeOffset.FromUnixTimeSeconds((long)payload["exp"]) < DateTimeOffset.UtcNow)
            {
                throw new ApiError(401, "TokenExpired", "The token has expired.");
            }

            string[] allowed = scopes.Length == 0 ? new[] { Session.Full } : scopes;
            if (!allowed.Contains(session.Scope))
            {
                throw new ApiError(401, "Unauthorized", "Authorization has been denied for this request.");
            }

            return session;
        }

        /// <summary>
        /// The signed-in user of a full session.
        /// </summary>
        public UserRecord User(Session session)
        {
            return State.Users.First(u => u.Username == session.Username);
        }

        /// <summary>
        /// The line a request names (by service, else by ben, else the session's line); it must
        /// belong to the signed-in user.
        /// </summary>
        public LineRecord Line(Session session, string service, string ben = null)
        {
            List<string> own = session.Username != null ? User(session).Lines : new List<string> { session.Service };
            string wanted = !string.IsNullOrEmpty(service) ? service
                : !string.IsNullOrEmpty(ben) ? State.Lines.Where(l => l.Ben == ben && own.Contains(l.Service)).Select(l => l.Service).FirstOrDefault()
                : session.Service;
            LineRecord line = State.FindLine(wanted);
            if (line == null)
            {
                throw NotFound("ServiceNotFound", $"Service '{wanted}' was not found.");
            }

            if (!own.Contains(line.Service))
            {
                throw Forbidden("InSufficientPermissions", $"The user has no permission for service '{line.Service}'.");
            }

            return line;
        }

        /// <summary>
        /// The line a RequestBase names.
        /// </summary>
        public LineRecord Line(Session session, RequestBase request)
        {
            return Line(session, request?.Service, request?.Ben);
        }

        /// <summary>
        /// Generates a one-time code, keeps it, and writes the message that would be sent to the
        /// server's log, where the tester reads it.
        /// </summary>
        public Verification SendCode(string operation, string target, string username, string service, string channel = "SMS")
        {
            Verification v = new Verification
            {
                Id = State.NextId(),
                Code = _random.Next(0, 1000000).ToString("D6"),
                Operation = operation,
                Target = target,
                Username = username,
                Service = service,
                Expires = DateTime.UtcNow.AddMinutes(15),
            };
            State.Verifications[v.Id] = v;
            string text = operation == "sms login" ? "koda za prijavo (code) je" : $"koda za {operation} je";
            Log.LogWarning("{Channel} to {Target}: {Text}: {Code}. Velja za 15 min. (verification id {Id})", channel, target, text, v.Code, v.Id);
            return v;
        }

        /// <summary>
        /// Checks a one-time code: SmsVerificationNotFound, SmsCodeExpired, WrongSmsVerificationCode
        /// (three wrong tries use the code up) or OneTimePasswordUsed.
        /// </summary>
        public Verification CheckCode(long id, string code, params string[] operations)
        {
            if (!State.Verifications.TryGetValue(id, out Verification v) || (operations.Length > 0 && !operations.Contains(v.Operation)))
            {
                throw Bad("SmsVerificationNotFound", "The verification was not found.");
            }

            if (v.Used)
            {
                throw Bad("OneTimePasswordUsed", "The code has already been used.");
            }

            if (v.Expires < DateTime.UtcNow)
            {
                throw Bad("SmsCodeExpired", "The code has expired.");
            }

            if (v.Code != (code ?? string.Empty).Trim())
            {
                v.Tries++;
                if (v.Tries >= 3)
                {
                    v.Used = true;
                }

                throw Bad("WrongSmsVerificationCode", "The code is not correct.");
            }

            v.Used = true;
            return v;
        }

        /// <summary>
        /// Password rules of the service (8-64 characters, an upper-case letter, a digit, a special
        /// character), as field errors of the named property.
        /// </summary>
        public static List<ValidationError> CheckPassword(string property, string password)
        {
            List<ValidationError> errors = new List<ValidationError>();
            password = password ?? string.Empty;
            if (password.Length < 8 || password.Length > 64)
            {
                errors.Add(Field(property, "length_error", "The password must be 8 to 64 characters long."));
            }

            if (!password.Any(char.IsUpper))
            {
                errors.Add(Field(property, "atleast_one_upercase_letter", "The password needs an upper-case letter."));
            }

            if (!password.Any(char.IsDigit))
            {
                errors.Add(Field(property, "atleast_one_number", "The password needs a digit."));
            }

            if (password.All(char.IsLetterOrDigit))
            {
                errors.Add(Field(property, "atleast_one_specialCharacter", "The password needs a special character."));
            }

            return errors;
        }

        /// <summary>
        /// A small valid PDF document with a title and lines of text.
        /// </summary>
        public static byte[] Pdf(string title, IEnumerable<string> lines)
        {
            StringBuilder content = new StringBuilder("BT /F1 16 Tf 50 790 Td (" + PdfText(title) + ") Tj /F1 11 Tf");
            foreach (string line in lines)
            {
                content.Append(" 0 -18 Td (" + PdfText(line) + ") Tj");
            }

            content.Append(" ET");
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream",
            };
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }

            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
            {
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            }

            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.Latin1.GetBytes(pdf.ToString());
        }

        /// <summary>
        /// A PDF answer.
        /// </summary>
        public static IResult PdfFile(string fileName, string title, IEnumerable<string> lines)
        {
            return Results.File(Pdf(title, lines), "application/pdf", fileName);
        }

        private static string PdfText(string text)
        {
            // Letters outside Latin-1 (č, š, ž) are written without their marks.
            string plain = new string((text ?? string.Empty).Normalize(NormalizationForm.FormD)
                .Where(ch => System.Globalization.CharUnicodeInfo.GetUnicodeCategory(ch) != System.Globalization.UnicodeCategory.NonSpacingMark && ch < 256).ToArray());
            return plain.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }

        private string Sign(string data)
        {
            using (HMACSHA256 hmac = new HMACSHA256(_key))
            {
                return Base64Url(hmac.ComputeHash(Encoding.UTF8.GetBytes(data)));
            }
        }

        private static string Base64Url(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private static byte[] FromBase64Url(string text)
        {
            string s = text.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(s.PadRight(s.Length + (4 - s.Length % 4) % 4, '='));
        }
    }
}
