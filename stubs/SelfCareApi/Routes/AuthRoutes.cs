// Stand-in for the operator's self-care web API (not available here): sign-in, tokens, SMS codes and
// the user's subscriptions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.Subscriptions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;

namespace SelfCareApi.Routes
{
    /// <summary>
    /// Routes of the Auth area, SmsVerification and Subscriptions.
    /// </summary>
    public static class AuthRoutes
    {
        /// <summary>
        /// Maps the routes.
        /// </summary>
        public static void Map(RouteGroupBuilder g, Api api)
        {
            ApiState state = api.State;

            // Auth/Token, Auth/Token?api-version=2.0 and 3.0 answer alike.
            g.MapPost("Auth/Token", async (HttpContext c) =>
            {
                GetTokenRequest r = await Api.ReadAsync<GetTokenRequest>(c);
                UserRecord user = SignIn(state, r.Username, r.Password);
                LineRecord line = state.FindLine(user.Lines.FirstOrDefault());
                if (line == null)
                {
                    throw Api.Forbidden(GetTokenRequest.UserNotAuthorizedForThisApplication, "The user has no service for this application.");
                }

                Session session = api.StartSession(user.Username, line.Service, user.SmsLogin ? Session.Sms : Session.Full);
                GetTokenResponse response = TokenAnswer(api, user, line);
                response.Token = api.IssueToken(session, out DateTime expires);
                response.RefreshToken = session.RefreshToken;
                response.RequiresSmsPassword = user.SmsLogin;
                return Api.Json(response);
            });

            g.MapPost("Auth/TokenSms", async (HttpContext c) =>
            {
                Session session = api.Auth(c, Session.Sms, Session.Full);
                GetTokenSmsRequest r = await Api.ReadAsync<GetTokenSmsRequest>(c);
                Verification v = api.CheckCode(r.SmsVerificationId, r.SmsCode, SendSmsVerificationRequest.SmsLoginOperation);
                if (v.Username != session.Username)
                {
                    throw Api.Bad("SmsVerificationNotFound", "The verification belongs to another user.");
                }

                session.Scope = Session.Full;
                return Api.Json(new TokenResponse { Token = api.IssueToken(session, out DateTime expires) });
            });

            g.MapPost("Auth/RefreshToken", async (HttpContext c) =>
            {
                RefreshTokenRequest r = await Api.ReadAsync<RefreshTokenRequest>(c);
                Session session = state.Sessions.Values.FirstOrDefault(s => s.RefreshToken == r.RefreshToken && s.Scope == Session.Full);
                JObject old = api.ReadToken(r.AccessToken);
                if (session == null || (old != null && (string)old["sid"] != session.Id))
                {
                    throw new ApiError(401, "Unauthorized", "The refresh token is not valid.");
                }

                string token = api.IssueToken(session, out DateTime expires);
                return Api.Json(new RefreshTokenResponse { AccessToken = token, AccessTokenExpires = expires.ToLocalTime() });
            });

            g.MapGet("Auth/VerifyToken", (HttpContext c) =>
            {
                api.Auth(c);
                return Results.Ok();
            });

            g.MapPost("SmsVerification", async (HttpContext c) =>
            {
                SendSmsVerificationRequest r = await Api.ReadAsync<SendSmsVerificationRequest>(c);
                if (r.Operation == SendSmsVerificationRequest.RegistrationOperation)
                {
                    LineRecord line = state.FindLine(r.Msisdn);
                    if (line == null)
                    {
                        throw Api.Bad(SendSmsVerificationRequest.ServiceNotFound, "The number is not a subscriber of the operator.");
                    }

                    if (state.Holder(line) != null)
                    {
                        throw Api.Bad(SendSmsVerificationRequest.ServiceNotUnique, "A user account for this number already exists.");
                    }

                    Verification reg = api.SendCode(r.Operation, line.Service, null, line.Service);
                    return Api.Json(new OneTimeVerificationResponse { VerificationCodeId = reg.Id });
                }

                if (!SendSmsVerificationRequest.Operations.Contains(r.Operation))
                {
                    throw Api.Bad(SendSmsVerificationRequest.WrongOperation, $"Unknown operation '{r.Operation}'.");
                }

                Session session = api.Auth(c, Session.Sms, Session.Full);
                if (session.Scope == Session.Sms && r.Operation != SendSmsVerificationRequest.SmsLoginOperation)
                {
                    throw new ApiError(401, "Unauthorized", "Authorization has been denied for this request.");
                }

                UserRecord user = api.User(session);
                string target = user.ContactMsisdn ?? api.Line(session, r.Msisdn, r.Ben).Service;
                Verification v = api.SendCode(r.Operation, target, user.Username, session.Service);
                return Api.Json(new OneTimeVerificationResponse { VerificationCodeId = v.Id });
            });

            g.MapGet("Subscriptions", (HttpContext c) =>
            {
                UserRecord user = api.User(api.Auth(c));
                List<LineRecord> lines = user.Lines.Select(state.FindLine).Where(l => l != null).ToList();
                List<Ban> bans = lines.GroupBy(l => l.Ban).Select(b => new Ban
                {
                    BanNumber = b.Key,
                    Bens = b.GroupBy(l => l.Ben).Select(e => new Ben
                    {
                        BenNumber = e.Key,
                        BenType = e.First().BenType,
                        Subscribers = e.Select(l => new Subscriber
                        {
                            Service = l.Service,
                            ServiceType = l.PackageType == PricePlanType.Prepaid ? SubscriberServiceType.Prepaid : l.ServiceType,
                            ServiceStatus = l.Status,
                            Role = l.Role,
                            UserName = user.Username,
                            FriendlyServiceName = l.FriendlyName,
                            SubscriberAddress = l.Holder.TryGetValue("Street", out string street) ? street : null,
                            IsOwner = l.Role == "User_Owner",
                        }).ToList(),
                    }).ToList(),
                }).ToList();
                return Api.Json(bans);
            });
        }

        /// <summary>
        /// The user with these credentials; ModelStateNotValid for blank fields, WrongUsernamePassword
        /// otherwise.
        /// </summary>
        public static UserRecord SignIn(ApiState state, string username, string password)
        {
            List<ValidationError> errors = new List<ValidationError>();
            if (string.IsNullOrWhiteSpace(username))
            {
                errors.Add(Api.Field("Username", GetTokenRequest.NotEmptyError, "Username is required."));
            }

            if (string.IsNullOrWhiteSpace(password))
            {
                errors.Add(Api.Field("Password", GetTokenRequest.NotEmptyError, "Password is required."));
            }

            ApiError invalid = Api.Invalid(errors);
            if (invalid != null)
            {
                throw invalid;
            }

            // A phone number signs in as well: the user the password reset finds by that number.
            UserRecord user = state.FindUser(username)
                ?? state.Users.FirstOrDefault(u => ApiState.Normalize(u.ContactMsisdn) == ApiState.Normalize(username) || u.Lines.Any(l => ApiState.Normalize(l) == ApiState.Normalize(username)));
            if (user == null || user.Password != password)
            {
                throw Api.Bad(GetTokenRequest.WrongUsernamePassword, "vpisano uporabniško ime in geslo se ne ujemata!");
            }

            return user;
        }

        /// <summary>
        /// The sign-in answer for a user and the line the sign-in selects.
        /// </summary>
        public static GetTokenResponse TokenAnswer(Api api, UserRecord user, LineRecord line)
        {
            return new GetTokenResponse
            {
                Username = user.Username,
                SubscriberService = line.Service,
                // A prepaid mobile line is a Mobile service; the user type (Prepaid) tells it apart, as Landing and PackagesPage expect.
                SubscriberServiceType = line.ServiceType,
                SubscriberBan = line.Ban,
                SubscriberBen = line.Ben,
                SubscriberServiceStatus = line.Status,
                Roles = user.Roles.Union(new[] { line.Role }).ToList(),
                SubscriberType = line.UserType,
                PackageType = line.PackageType,
                PricePlanGroup = line.PricePlanGroup,
                IsIncomingSmsEnabled = line.ServiceType == SubscriberServiceType.Mobile,
                HasFsisdn = line.ServiceType != SubscriberServiceType.Mobile,
                PasswordChangeRequired = user.PasswordChangeReason != null,
                PasswordChangeReason = user.PasswordChangeReason,
                SubscriberHash = Convert.ToBase64String(System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(line.Service))).Substring(0, 16),
                // The prize contest is offered to a user who may take part until they have answered it (the app stores the answer as a setting).
                AppPrizeContestIsUserEligible = user.PrizeContest && !user.Settings.ContainsKey("AppPrizeContestConsent"),
            };
        }
    }
}
