// Stand-in for the operator's self-care web API (not available here): the user account (profile,
// password, e-mail, security settings, registration, password reset) and the customer's data.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.CustomerInformation;
using Bravinor.A1.SelfCare.Model.CustomerInformation.Address;
using Bravinor.A1.SelfCare.Model.UserAccount;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json.Linq;

namespace SelfCareApi.Routes
{
    /// <summary>
    /// Routes of the UserAccount and Customer areas.
    /// </summary>
    public static class AccountRoutes
    {
        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        /// <summary>
        /// Maps the routes.
        /// </summary>
        public static void Map(RouteGroupBuilder g, Api api)
        {
            ApiState state = api.State;

            g.MapGet("UserAccount/Profile", (HttpContext c) =>
            {
                Session session = api.Auth(c);
                UserRecord user = api.User(session);
                LineRecord line = api.Line(session, null);
                return Api.Json(new SsoProfileModel
                {
                    UserName = user.Username,
                    FirstName = user.FirstName,
                    LastName = user.LastName,
                    Gender = user.Gender,
                    Address = user.Address,
                    PostalCode = user.PostalCode,
                    PostalAddress = user.PostalAddress,
                    EmailAddress = user.Email,
                    EmailAddressVerified = user.EmailVerified,
                    PlaceOfBirth = user.PlaceOfBirth,
                    TaxNumber = user.TaxNumber,
                    RoleType = line.RoleType,
                    RoleUser = line.Role,
                    RequireSmsPassword = user.SmsLogin,
                    RequireSmsPasswordMobileApp = user.SmsLogin,
                    RequireSmsPasswordV2 = user.SmsLogin,
                    RequiresPlaceOfBirth = string.IsNullOrEmpty(user.PlaceOfBirth) && line.Role == "User_Owner",
                    SubscriberService = line.Service,
                });
            });

            g.MapPut("UserAccount/Profile", async (HttpContext c) =>
            {
                UserRecord user = api.User(api.Auth(c));
                ProfileData r = await Api.ReadAsync<ProfileData>(c);
                List<ValidationError> errors = new List<ValidationError>();
                if (string.IsNullOrWhiteSpace(r.FirstName))
                {
                    errors.Add(Api.Field("FirstName", RequestBase.NotEmptyError, "First name is required."));
                }

                if (string.IsNullOrWhiteSpace(r.LastName))
                {
                    errors.Add(Api.Field("LastName", RequestBase.NotEmptyError, "Last name is required."));
                }

                if (r.Gender != "M" && r.Gender != "F")
                {
                    errors.Add(Api.Field("Gender", "gender_error", "Gender must be M or F."));
                }

                ThrowIfInvalid(errors);
                user.FirstName = r.FirstName.Trim();
                user.LastName = r.LastName.Trim();
                user.Gender = r.Gender;
                user.Address = r.Address ?? user.Address;
                user.PostalCode = r.PostalCode ?? user.PostalCode;
                user.PostalAddress = r.PostalAddress ?? user.PostalAddress;
                return Results.Ok();
            });

            g.MapPut("UserAccount/ChangeCustomerAccount", async (HttpContext c) =>
            {
                UserRecord user = api.User(api.Auth(c));
                ChangeAccountDataRequest r = await Api.ReadAsync<ChangeAccountDataRequest>(c);
                if (string.IsNullOrWhiteSpace(r.PlaceOfBirth))
                {
                    ThrowIfInvalid(new List<ValidationError> { Api.Field("PlaceOfBirth", RequestBase.NotEmptyError, "Place of birth is required.") });
                }

                user.PlaceOfBirth = r.PlaceOfBirth.Trim();
                return Results.Ok();
            });

            g.MapPut("UserAccount/Email", async (HttpContext c) =>
            {
                UserRecord user = api.User(api.Auth(c));
                UpdateEmailRequest r = await Api.ReadAsync<UpdateEmailRequest>(c);
                if (r.Email == null || !EmailPattern.IsMatch(r.Email.Trim()))
                {
                    throw Api.Bad("InvalidEmailAddress", "e-naslov ni pravilen");
                }

                user.Email = r.Email.Trim();
                user.EmailVerified = false;
                SendEmailCheck(api, c, user);
                return Results.Ok();
            });

            g.MapPut("UserAccount/ResendVerificationEmail", (HttpContext c) =>
            {
                UserRecord user = api.User(api.Auth(c));
                if (user.EmailVerified)
                {
                    throw Api.Bad("OrderValidationError", "The e-mail address is already verified.");
                }

                SendEmailCheck(api, c, user);
                return Results.Ok();
            });

            // The link of the verification e-mail (written to the log).
            g.MapGet("UserAccount/VerifyEmail", (HttpContext c) =>
            {
                long.TryParse(c.Request.Query["id"], out long id);
                Verification v = api.CheckCode(id, c.Request.Query["code"], "email");
                UserRecord user = state.FindUser(v.Username);
                if (user == null || user.Email != v.Target)
                {
                    throw Api.Bad("OrderValidationError", "The e-mail address has changed since.");
                }

                user.EmailVerified = true;
                return Results.Text($"e-naslov {user.Email} je potrjen.");
            });

            g.MapPut("UserAccount/ChangePassword", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                UserRecord user = api.User(session);
                ChangePasswordRequest r = await Api.ReadAsync<ChangePasswordRequest>(c);
                if (user.Password != r.CurrentPassword)
                {
                    throw Api.Bad("OldPasswordIncorect", "The current password is not correct.");
                }

                ThrowIfInvalid(Api.CheckPassword("NewPassword", r.NewPassword));
                user.Password = r.NewPassword;
                user.PasswordChangeReason = null;
                foreach (Session other in state.Sessions.Values.Where(s => s.Username == user.Username && s != session).ToList())
                {
                    state.Sessions.Remove(other.Id);
                }

                return Results.Ok();
            });

            // UserAccount/SecuritySettings and ?api-version=2.0 answer alike.
            g.MapGet("UserAccount/SecuritySettings", (HttpContext c) =>
            {
                UserRecord user = api.User(api.Auth(c));
                return Api.Json(new SecuritySettingsV2 { RequireSmsPassword = user.SmsLogin });
            });

            g.MapPut("UserAccount/SecuritySettings", async (HttpContext c) =>
            {
                UserRecord user = api.User(api.Auth(c));
                UpdateSecuritySettingsV2Request r = await Api.ReadAsync<UpdateSecuritySettingsV2Request>(c);
                if (r.RequireSmsPassword && string.IsNullOrEmpty(user.ContactMsisdn) && string.IsNullOrEmpty(user.Email))
                {
                    throw Api.Bad("MissingUserContactMobileNumber", "za vklop dvofaktorske avtentikacije moraš najprej nastaviti veljaven e-poštni naslov.");
                }

                user.SmsLogin = r.RequireSmsPassword;
                return Results.Ok();
            });

            g.MapPost("UserAccount/SendVerificationCodeForResetPasswrod", async (HttpContext c) =>
            {
                SendVerificationCodeForResetPasswordRequest r = await Api.ReadAsync<SendVerificationCodeForResetPasswordRequest>(c);
                string wanted = r.UsernameOrMsisdn?.Trim() ?? string.Empty;
                bool byNumber = wanted.Replace(" ", string.Empty).All(char.IsDigit) && wanted.Length > 0;
                UserRecord user = byNumber
                    ? state.Users.FirstOrDefault(u => ApiState.Normalize(u.ContactMsisdn) == ApiState.Normalize(wanted) || u.Lines.Any(l => ApiState.Normalize(l) == ApiState.Normalize(wanted)))
                    : state.FindUser(wanted);
                if (user == null)
                {
                    throw byNumber ? Api.Bad("PhoneNumberNotExist", "številka ne obstaja.") : Api.Bad("UsernameNotExist", "uporabniško ime ne obstaja.");
                }

                string target = user.ContactMsisdn ?? user.Lines.First();
                Verification v = api.SendCode("reset password", target, user.Username, null);
                return Api.Json(new ResetPasswordOneTimePasswordResponse
                {
                    VerificationCodeId = v.Id,
                    MaskedMsisdnOrEmail = target.Substring(0, 3) + new string('*', Math.Max(0, target.Length - 5)) + target.Substring(target.Length - 2),
                });
            });

            g.MapPost("UserAccount/ResetPassword", async (HttpContext c) =>
            {
                ResetPasswordRequest r = await Api.ReadAsync<ResetPasswordRequest>(c);
                ThrowIfInvalid(Api.CheckPassword("NewPassword", r.NewPassword));
                Verification v = api.CheckCode(r.SmsVerificationId, r.SmsCode, "reset password");
                UserRecord user = state.FindUser(v.Username);
                user.Password = r.NewPassword;
                user.PasswordChangeReason = null;
                return Results.Ok();
            });

            g.MapPost("UserAccount/DeleteSSOAccount", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                UserRecord user = api.User(session);
                DeleteAccountRequest r = await Api.ReadAsync<DeleteAccountRequest>(c);
                if (user.Password != r.Password)
                {
                    throw Api.Bad(GetTokenRequest.WrongUsernamePassword, "The password is not correct.");
                }

                state.Users.Remove(user);
                foreach (Session s in state.Sessions.Values.Where(s => s.Username == user.Username).ToList())
                {
                    state.Sessions.Remove(s.Id);
                }

                api.Log.LogInformation("User {Username} deleted their profile.", user.Username);
                return Results.Ok();
            });

            MapRegistration(g, api);
            MapCustomer(g, api);
        }

        private static void MapRegistration(RouteGroupBuilder g, Api api)
        {
            ApiState state = api.State;

            g.MapGet("UserAccount/SubscriberServiceType", async (HttpContext c) =>
            {
                GetSubscriberServiceTypeRequest r = await Api.ReadAsync<GetSubscriberServiceTypeRequest>(c);
                LineRecord line = state.FindLine(r.Service) ?? throw Api.Bad("UnknownServiceType", "The service type of this number is not known.");
                return Api.Json(new GetSubscriberServiceTypeResponse { SubscriberServiceType = line.ServiceType });
            });

            g.MapGet("UserAccount/RegistrationVerificationTypeForService", async (HttpContext c) =>
            {
                RegistrationTypeForServiceRequest r = await Api.ReadAsync<RegistrationTypeForServiceRequest>(c);
                // The channel only: whether the line is still free is answered by the channel's next step.
                LineRecord line = state.FindLine(r.Service) ?? throw Api.Bad("ServiceNotFound", "The number is not a subscriber of the operator.");
                RegistrationVerificationChannel channel = line.LineUsername != null ? RegistrationVerificationChannel.LineUsernamePassword
                    : line.ServiceType != SubscriberServiceType.Mobile ? RegistrationVerificationChannel.RegistrationNotAvailableForServiceType
                    : line.PackageType == PricePlanType.Prepaid ? RegistrationVerificationChannel.Puk
                    : RegistrationVerificationChannel.SmsCode;
                return Api.Json(new RegistrationTypeForServiceResponse { RegistrationVerificationChannel = channel });
            });

            g.MapGet("UserAccount/VerifySubscriberService", async (HttpContext c) =>
            {
                VerifyServiceRequest r = await Api.ReadAsync<VerifyServiceRequest>(c);
                UnregisteredLine(state, r.SubscriberService);
                return Results.Ok();
            });

            g.MapPost("UserAccount/AccountForRegistration", async (HttpContext c) =>
            {
                AccountForRegistrationVerificationRequest r = await Api.ReadAsync<AccountForRegistrationVerificationRequest>(c);
                UnregisteredLine(state, r.Msisdn);
                return Api.Json(new AccountForRegistrationVerificationResponse());
            });

            g.MapPost("UserAccount/VerifySmsCode", async (HttpContext c) =>
            {
                VerifyOneTimePasswordRequest r = await Api.ReadAsync<VerifyOneTimePasswordRequest>(c);
                Verification v = api.CheckCode(r.SmsVerificationId, r.SmsCode, SendSmsVerificationRequest.RegistrationOperation);
                return RegistrationToken(api, UnregisteredLine(state, v.Service));
            });

            g.MapPost("UserAccount/VerifyPukCode", async (HttpContext c) =>
            {
                VerifyPukCodeRequest r = await Api.ReadAsync<VerifyPukCodeRequest>(c);
                LineRecord line = UnregisteredLine(state, r.Msisdn);
                if (line.Puk == null || line.Puk != r.PukCode?.Trim())
                {
                    throw Api.Bad("WrongPukCode", "puk koda ni pravilna!");
                }

                return RegistrationToken(api, line);
            });

            g.MapPost("UserAccount/VerifyLineUsernamePassword", async (HttpContext c) =>
            {
                VerifyLineusernamePasswordRequest r = await Api.ReadAsync<VerifyLineusernamePasswordRequest>(c);
                LineRecord line = state.Lines.FirstOrDefault(l => l.LineUsername != null && string.Equals(l.LineUsername, r.LineUsername?.Trim(), StringComparison.OrdinalIgnoreCase));
                if (line == null || line.LinePassword != r.Password)
                {
                    throw Api.Bad(VerifyLineusernamePasswordRequest.WrongLineUsernamePassword, "vpisano uporabniško ime ali geslo ni pravilno");
                }

                return RegistrationToken(api, UnregisteredLine(state, line.Service));
            });

            g.MapGet("UserAccount/VerifyUsername", async (HttpContext c) =>
            {
                VerifyUsernameRequest r = await Api.ReadAsync<VerifyUsernameRequest>(c);
                CheckUsername(state, r.Username);
                return Results.Ok();
            });

            g.MapPost("UserAccount/RegisterUser", async (HttpContext c) =>
            {
                Session session = api.Auth(c, Session.Registration);
                RegisterUserRequest r = await Api.ReadAsync<RegisterUserRequest>(c);
                LineRecord line = UnregisteredLine(state, session.Service);
                List<ValidationError> errors = Api.CheckPassword("Password", r.Password);
                if (string.IsNullOrWhiteSpace(r.FirstName) || r.FirstName.Length > 32)
                {
                    errors.Add(Api.Field("FirstName", "length_error", "First name is 1 to 32 characters."));
                }

                if (string.IsNullOrWhiteSpace(r.LastName) || r.LastName.Length > 50)
                {
                    errors.Add(Api.Field("LastName", "length_error", "Last name is 1 to 50 characters."));
                }

                if (r.Email == null || !EmailPattern.IsMatch(r.Email.Trim()))
                {
                    errors.Add(Api.Field("Email", "email_error", "The e-mail address is not valid."));
                }

                if ((r.Username ?? string.Empty).Length < 4 || r.Username.Length > 50)
                {
                    errors.Add(Api.Field("Username", "length_error", "The username is 4 to 50 characters."));
                }
                else if (r.Username.All(char.IsDigit))
                {
                    errors.Add(Api.Field("Username", "NotOnlyNumbers", "The username must not be only digits."));
                }

                ThrowIfInvalid(errors);
                CheckUsername(state, r.Username);
                UserRecord user = new UserRecord
                {
                    Username = r.Username.Trim(),
                    Password = r.Password,
                    FirstName = r.FirstName.Trim(),
                    LastName = r.LastName.Trim(),
                    Gender = r.Gender,
                    Email = r.Email.Trim(),
                    ContactMsisdn = line.ServiceType == SubscriberServiceType.Mobile ? line.Service : null,
                    SmsLogin = !r.Disable2FA,
                    Roles = new List<string> { line.Role },
                    Lines = new List<string> { line.Service },
                };
                state.Users.Add(user);
                state.Sessions.Remove(session.Id);
                api.Log.LogInformation("Registered user {Username} ({Gender}) with service {Service}.", user.Username, user.Gender, line.Service);
                SendEmailCheck(api, c, user);
                return Results.Ok();
            });
        }

        private static void MapCustomer(RouteGroupBuilder g, Api api)
        {
            ApiState state = api.State;

            g.MapGet("Customer/Profile", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                LineRecord line = api.Line(session, await Api.ReadAsync<RequestBase>(c));
                return Api.Json(CustomerProfile(api, api.User(session), line));
            });

            g.MapGet("Customer/Profile/basic", async (HttpContext c) =>
            {
                Session session = api.Auth(c, Session.Full, Session.Registration);
                LineRecord line = api.Line(session, await Api.ReadAsync<RequestBase>(c));
                return Api.Json(new BasicProfileDataModel
                {
                    SubscriberAddress = new SubscriberAddressInfo
                    {
                        Private = new PrivateInfo
                        {
                            FirstName = line.Holder.GetValueOrDefault("FirstName"),
                            LastName = line.Holder.GetValueOrDefault("LastName"),
                            Gender = line.Holder.GetValueOrDefault("Gender"),
                        },
                    },
                });
            });

            g.MapGet("Customer/settings/{Key}", async (HttpContext c) =>
            {
                UserRecord user = api.User(api.Auth(c));
                UserSettingRequest r = await Api.ReadAsync<UserSettingRequest>(c);
                if (!user.Settings.TryGetValue(r.Key, out JObject value))
                {
                    throw Api.NotFound("NotFound", $"Setting '{r.Key}' is not set.");
                }

                return Api.Json(value.ToObject<UserSettings>());
            });

            g.MapPut("Customer/settings/{KeyName}", async (HttpContext c) =>
            {
                UserRecord user = api.User(api.Auth(c));
                UserSettingUpsertRequest r = await Api.ReadAsync<UserSettingUpsertRequest>(c);
                user.Settings[r.KeyName] = JObject.FromObject(r);
                return Results.Ok();
            });

            g.MapGet("Customer/emailaddresses", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                LineRecord line = api.Line(session, await Api.ReadAsync<RequestBase>(c));
                return Api.Json(Emails(api.User(session), line));
            });

            g.MapPut("Customer/emailaddresses/{AddressType}", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                EmailChangeRequest r = await Api.ReadAsync<EmailChangeRequest>(c);
                LineRecord line = api.Line(session, r);
                EmailAddressesData emails = Emails(api.User(session), line);
                if (r.EmailAddress == null || !EmailPattern.IsMatch(r.EmailAddress.Trim()))
                {
                    throw Api.Bad("InvalidEmailAddress", "e-naslov ni pravilen");
                }

                // The enum has several names a value; compare values, not names.
                ChangeEmailType type = r.AddressType;
                bool changeable = type == ChangeEmailType.BillEmail ? emails.BillEmailAddressChangeable : type == ChangeEmailType.UserEmail ? emails.UserEmailAddressChangeable : emails.SubscriberEmailAddressChangeable;
                if (!changeable)
                {
                    throw Api.Bad("UserIsNotAllowed", "User is not allowed to change this e-mail address.");
                }

                if (type == ChangeEmailType.UserEmail)
                {
                    emails.UserEmailAddress = r.EmailAddress.Trim();
                }
                else
                {
                    // The subscriber's e-mail is also the one bills go to (the app shows it as "e-naslov (tudi za e-račun)").
                    if (type == ChangeEmailType.SubscriberEmail)
                    {
                        emails.SubscriberEmailAddress = r.EmailAddress.Trim();
                    }

                    emails.BillEmailAddress = r.EmailAddress.Trim();
                    line.BillEmail = emails.BillEmailAddress;
                }

                return Api.Json(new OrderResult { Message = "e-naslov je spremenjen.", TransactionId = state.NextId().ToString() });
            });

            g.MapGet("Customer/addresses", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                LineRecord line = api.Line(session, await Api.ReadAsync<RequestBase>(c));
                return Api.Json(Addresses(line));
            });

            g.MapPut("Customer/addresses/{AddressType}", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                AddressChangeRequest r = await Api.ReadAsync<AddressChangeRequest>(c);
                LineRecord line = api.Line(session, r);
                AddressData data = Addresses(line);
                bool invoice = r.AddressType == ChangeAddressType.BillAddress;
                if (invoice ? !data.BillAddressChangeable : !data.SubscriberAddressChangeable)
                {
                    throw Api.Bad("UserIsNotAllowed", "User is not allowed to change address.");
                }

                List<ValidationError> errors = new List<ValidationError>();
                foreach ((string name, string value) in new[] { ("Street", r.Street), ("HouseNumber", r.HouseNumber), ("PostCode", r.PostCode), ("Post", r.Post) })
                {
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        errors.Add(Api.Field(name, RequestBase.NotEmptyError, $"{name} is required."));
                    }
                }

                ThrowIfInvalid(errors);
                string text = $"{r.Street.Trim()} {r.HouseNumber.Trim()}, {r.PostCode.Trim()} {r.Post.Trim()}";
                if (invoice)
                {
                    data.BillAddressString = text;
                    data.BillAddress.Address = Postal(text);
                }
                else
                {
                    data.SubscriberAddressString = text;
                    data.SubscriberAddress.Address = Postal(text);
                    line.Holder["Street"] = text;
                }

                return Api.Json(new OrderResult { Message = "naslov je spremenjen.", TransactionId = state.NextId().ToString() });
            });
        }

        /// <summary>
        /// The customer profile of a line.
        /// </summary>
        public static ProfileDataModel CustomerProfile(Api api, UserRecord user, LineRecord line)
        {
            ApiState state = api.State;
            string packageName = state.PostpaidPlans.Concat<Bravinor.A1.SelfCare.Model.Packages.PackageBaseModel>(state.FixedPlans).Concat(state.PrepaidTariffs)
                .FirstOrDefault(p => p.Id == line.PackageId)?.Name;
            return new ProfileDataModel
            {
                PackageId = line.PackageId,
                PackageName = packageName,
                PackageType = line.PackageType,
                ZppReminder = line.PackageType != PricePlanType.Prepaid && line.Bills.Any(b => !b.Paid && b.DueDate < DateTime.Today),
                IsParentalControlMaster = line.Options.Contains("ProtektPlus"),
                BillingInformation = line.PackageType == PricePlanType.Prepaid ? null : new BillingInformation { Email = line.BillEmail ?? user.Email, BillingCycle = line.CycleDay },
                PhoneInformation = new PhoneInformation { BindingExpiration = line.BindingExpiration },
                SimInformation = line.ServiceType == SubscriberServiceType.Mobile ? new SimInformation { SimNumber = line.SimNumber, Puk1 = line.Puk } : null,
            };
        }

        /// <summary>
        /// Fails with ModelStateNotValid when there are field errors.
        /// </summary>
        public static void ThrowIfInvalid(List<ValidationError> errors)
        {
            ApiError invalid = Api.Invalid(errors);
            if (invalid != null)
            {
                throw invalid;
            }
        }

        private static EmailAddressesData Emails(UserRecord user, LineRecord line)
        {
            if (line.Emails == null)
            {
                line.Emails = new EmailAddressesData
                {
                    BillEmailAddress = line.BillEmail ?? user.Email,
                    BillEmailAddressChangeable = line.Role == "User_Owner",
                    BillEmailAddressVisible = line.PackageType != PricePlanType.Prepaid,
                    UserEmailAddress = user.Email,
                    UserEmailAddressChangeable = true,
                    SubscriberEmailAddress = user.Email,
                    SubscriberEmailAddressChangeable = line.Role == "User_Owner",
                };
            }

            line.Emails.BillEmailAddress = line.BillEmail ?? line.Emails.BillEmailAddress;
            return line.Emails;
        }

        private static AddressData Addresses(LineRecord line)
        {
            if (line.Addresses == null)
            {
                string holder = line.Holder.GetValueOrDefault("Street");
                line.Addresses = new AddressData
                {
                    BillAddressString = holder,
                    BillAddressChangeable = line.Role == "User_Owner",
                    UserAddressString = holder,
                    UserAddressVisible = true,
                    SubscriberAddressString = holder,
                    SubscriberAddressChangeable = line.Role == "User_Owner",
                };

                // A private customer's addresses: the holder's name and the parts of the address, no company.
                PrivateInfo person = new PrivateInfo { FirstName = line.Holder.GetValueOrDefault("FirstName"), LastName = line.Holder.GetValueOrDefault("LastName"), Gender = line.Holder.GetValueOrDefault("Gender") };
                line.Addresses.BillAddress = new BillAddressInfo { Private = person, Address = Postal(holder) };
                line.Addresses.UserAddress = new CustomerAddressInfo { Private = person, Address = Postal(holder) };
                line.Addresses.SubscriberAddress = new SubscriberAddressInfo { Private = person, Address = Postal(holder) };
            }

            return line.Addresses;
        }

        /// <summary>
        /// Splits "street number, post code city" into the parts of an address.
        /// </summary>
        private static AddressInfo Postal(string text)
        {
            Match m = Regex.Match(text ?? string.Empty, @"^(.*?)\s+(\S+),\s*(\S+)\s+(.*)$");
            return new AddressInfo
            {
                RegularAddress = m.Success
                    ? new RegularAddressInfo { Street = m.Groups[1].Value, Location = m.Groups[2].Value, Zip = m.Groups[3].Value, City = m.Groups[4].Value }
                    : new RegularAddressInfo { Street = text },
            };
        }

        private static void SendEmailCheck(Api api, HttpContext c, UserRecord user)
        {
            Verification v = api.SendCode("email", user.Email, user.Username, null, "E-mail");
            api.Log.LogWarning("E-mail to {Email}: confirm with {Link}", user.Email, $"{c.Request.Scheme}://{c.Request.Host}/api/UserAccount/VerifyEmail?id={v.Id}&code={v.Code}");
        }

        private static LineRecord UnregisteredLine(ApiState state, string service)
        {
            LineRecord line = state.FindLine(service) ?? throw Api.Bad("ServiceNotFound", "The number is not a subscriber of the operator.");
            if (state.Holder(line) != null)
            {
                throw Api.Bad("ServiceNotUnique", "uporabniški račun za to številko že obstaja");
            }

            return line;
        }

        private static IResult RegistrationToken(Api api, LineRecord line)
        {
            Session session = api.StartSession(null, line.Service, Session.Registration);
            return Api.Json(new TokenResponse { Token = api.IssueToken(session, out DateTime expires) });
        }

        private static void CheckUsername(ApiState state, string username)
        {
            if ((username ?? string.Empty).Trim().Length < 4 || username.Trim().Length > 50)
            {
                throw Api.Bad("length_error", "The username is 4 to 50 characters.");
            }

            if (state.FindUser(username) != null)
            {
                throw Api.Bad("UsernameNotUnique", "uporabniško ime je že uporabljeno.");
            }
        }
    }
}
