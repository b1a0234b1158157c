// Stand-in for the operator's self-care web API (not available here): app configuration, devices,
// consents, home-screen widgets, campaigns and their push notifications, address autocomplete and
// reconnection after unpaid bills.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.AdvertismentCampaigns;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Autocomplete;
using Bravinor.A1.SelfCare.Model.Campaigns;
using Bravinor.A1.SelfCare.Model.Consents;
using Bravinor.A1.SelfCare.Model.Limitations;
using Bravinor.A1.SelfCare.Model.Logs;
using Bravinor.A1.SelfCare.Model.ParentalControl;
using Bravinor.A1.SelfCare.Model.Phone;
using Bravinor.A1.SelfCare.Model.Widgets;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace SelfCareApi.Routes
{
    /// <summary>
    /// Routes of the App, Device, Consents, Widgets, Campaigns, Autocomplete and Limitations areas.
    /// </summary>
    public static class ServiceRoutes
    {
        private static readonly CultureInfo Slovenian = new CultureInfo("sl-SI");

        /// <summary>
        /// Maps the routes.
        /// </summary>
        public static void Map(RouteGroupBuilder g, Api api)
        {
            ApiState state = api.State;

            // Read before sign-in, so no token is needed.
            g.MapGet("App/Configuration", () => Api.Json(state.AppConfiguration.ToObject<AppConfiguration>()));

            // The app's own log events; kept out of the way at debug level.
            g.MapPost("Logs", async (HttpContext c) =>
            {
                LogRequest r = await Api.ReadAsync<LogRequest>(c);
                api.Log.LogDebug("{Count} log events from the app.", r.Logs?.Count ?? 0);
                return Results.Ok();
            });

            g.MapGet("Device", async (HttpContext c) =>
            {
                LineRecord line = api.Line(api.Auth(c), await Api.ReadAsync<RequestBase>(c));
                PhoneSettingsDataModel device = state.Devices.FirstOrDefault(d => d.Id == line.DeviceId) ?? throw Api.NotFound("NotFound", "No device is registered for this line.");
                return Api.Json(device);
            });

            g.MapPut("Device", async (HttpContext c) =>
            {
                ChangeDeviceRequest r = await Api.ReadAsync<ChangeDeviceRequest>(c);
                LineRecord line = api.Line(api.Auth(c), r);
                PhoneSettingsDataModel device = state.Devices.FirstOrDefault(d => d.Id == r.DeviceId) ?? throw Api.NotFound("NotFound", $"Device {r.DeviceId} was not found.");
                line.DeviceId = device.Id;
                return Results.Ok();
            });

            g.MapGet("Device/manufacturers", (HttpContext c) =>
            {
                api.Auth(c);
                return Api.Json(state.Devices.Select(d => d.Manufacturer).Distinct().OrderBy(m => m).ToList());
            });

            g.MapGet("Device/models", async (HttpContext c) =>
            {
                api.Auth(c);
                DeviceDataRequest r = await Api.ReadAsync<DeviceDataRequest>(c);
                return Api.Json(state.Devices.Where(d => string.Equals(d.Manufacturer, r.Manufacturer, StringComparison.OrdinalIgnoreCase))
                    .Select(d => new DeviceDataModel { Id = d.Id, Manufacturer = d.Manufacturer, Model = d.Model, ImageFileName = d.ImageFileName }).ToList());
            });

            MapConsents(g, api);
            MapWidgets(g, api);

            g.MapGet("Campaigns/CombineAndSaveInfo", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                LineRecord line = api.Line(session, await Api.ReadAsync<RequestBase>(c));
                List<LineRecord> group = api.User(session).Lines.Select(state.FindLine).Where(l => l != null && l.Ban == line.Ban).ToList();
                List<CombineAndSavePromotionInfoCharacteristics> info = state.CombineAndSave.ToObject<List<CombineAndSavePromotionInfoCharacteristics>>();
                return Api.Json(new CombineAndSaveInformationResponse
                {
                    CombineAndSaveMember = group.Select(l => new CombineAndSaveInformation
                    {
                        SearchOtherGroupMembers = string.Join(",", group.Where(o => o != l).Select(o => o.Service)),
                        SearchGroupEligibleSubscribers = l.Service,
                        CombineAndSavePromotionInfo = group.Count > 1 ? info : new List<CombineAndSavePromotionInfoCharacteristics>(),
                    }).ToList(),
                });
            });

            g.MapPost("AdvertisementCampaigns/PushNotificationMapping", async (HttpContext c) =>
            {
                UserRecord user = api.User(api.Auth(c));
                SetPushNotificationMappingRequest r = await Api.ReadAsync<SetPushNotificationMappingRequest>(c);
                user.PushNotificationMapping = r;
                api.Log.LogInformation("Push token of {Username}: {Token} (notifications off: {Disabled}).", user.Username, r.FireBaseId, r.PushNotificationDisabled);
                return Results.Ok();
            });

            g.MapPut("AdvertisementCampaigns/{CampaignId}/notifications/PushNotificationClicked", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                AdvertisementCampaignRequest r = await Api.ReadAsync<AdvertisementCampaignRequest>(c);
                LineRecord line = api.Line(session, r);
                api.User(session).ClickedCampaigns.Add(r.CampaignId);
                api.Log.LogInformation("{Service}: push notification of campaign {CampaignId} clicked.", line.Service, r.CampaignId);
                return Results.Ok();
            });

            g.MapGet("Autocomplete/Address", async (HttpContext c) =>
            {
                api.Auth(c);
                AddressRequest r = await Api.ReadAsync<AddressRequest>(c);
                List<Address> found = state.Streets.Select(s => s.Split('|'))
                    .Where(s => (r.Street ?? string.Empty).Trim().Length >= 3 && s[0].StartsWith(r.Street.Trim(), StringComparison.OrdinalIgnoreCase))
                    .Select(s => new Address { Street = s[0], Post = s[1], PostName = s[2], Village = s[2] }).ToList();
                Addresses answer = new Addresses { List = found.Take(r.PageSize ?? 8).ToList(), ShowAllItems = r.ShowAllItems };
                answer.SetPageCount(found);
                answer.TotalElementCount = found.Count;
                return Api.Json(answer);
            });

            // The app asks this without the user's token (the client sends it with auth: false),
            // so the line comes from the request.
            g.MapGet("Limitations/Reconnect", async (HttpContext c) =>
            {
                RequestBase request = await Api.ReadAsync<RequestBase>(c);
                LineRecord line = state.FindLine(request?.Service) ?? throw Api.NotFound("ServiceNotFound", $"Service '{request?.Service}' was not found.");
                List<BillRecord> overdue = Overdue(line);
                return Api.Json(new EligibilityCheck
                {
                    Id = "R-" + line.Ben + "-" + line.Service,
                    Name = "Ponovni priklop",
                    Activated = line.Status == "ACTIVE",
                    IsChangePossible = line.Status != "ACTIVE" && overdue.Count > 0,
                    UnconfirmedPayments = overdue.Select(b => new UnconfirmedPayment { InvoiceNumber = b.Id, Amount = b.Amount, DueDate = b.DueDate, Valutation = "EUR" }).ToList<UnconfirmedPayment>(),
                });
            });

            // Reconnects a line blocked for unpaid bills once the customer confirms the bills are
            // paid; the confirmed bills count as paid.
            g.MapPost("Limitations/Reconnect", async (HttpContext c) =>
            {
                ReconnectRequest r = await Api.ReadAsync<ReconnectRequest>(c);
                LineRecord line = api.Line(api.Auth(c), r.Request);
                if (r.PhoneSetting?.Id != "R-" + line.Ben + "-" + line.Service || line.Status == "ACTIVE")
                {
                    throw Api.Bad("InvalidId", "neveljaven id zahteve");
                }

                List<BillRecord> confirmed = Overdue(line).Where(b => r.UnconfirmedPayments?.Any(p => p.InvoiceNumber == b.Id) == true).ToList();
                if (confirmed.Count == 0)
                {
                    throw Api.Bad("MissingUnconfirmedPayments", "ni izbranih poravnanih računov");
                }

                confirmed.ForEach(b => b.Paid = true);
                line.Status = "ACTIVE";
                return Results.Ok();
            });
        }

        private static List<BillRecord> Overdue(LineRecord line)
        {
            return line.Bills.Where(b => !b.Paid && b.DueDate < DateTime.Today).ToList();
        }

        private static void MapConsents(RouteGroupBuilder g, Api api)
        {
            ApiState state = api.State;

            g.MapGet("Consents/IsEligible", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                LineRecord line = api.Line(session, await Api.ReadAsync<ConsentRequest>(c));
                UserRecord user = api.User(session);
                bool owner = line.Role == "User_Owner";
                return Api.Json(new IsEligibleResponse
                {
                    IsApplicable = true,
                    CanViewConsents = true,
                    CanEditConsents = owner,
                    CanEditConsentsCode = owner ? null : "NotOwner",
                    CanEditConsentsDisclaimer = owner ? null : "Soglasja lahko ureja le lastnik naročniškega razmerja.",
                    AskForConsents = user.Consents == null && user.QuickConsents == null,
                });
            });

            g.MapGet("Consents", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                ConsentRequest r = await Api.ReadAsync<ConsentRequest>(c);
                LineRecord line = api.Line(session, r);
                ConsentList list = api.User(session).Consents ?? Clone(state.Consents);
                list.Service = line.Service;
                list.ServiceType = line.ServiceType;
                list.Ban = line.Ban;
                list.Ben = line.Ben;
                list.UserChannel = r.UserChannel;
                return Api.Json(list);
            });

            g.MapPost("Consents", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                ConsentList r = await Api.ReadAsync<ConsentList>(c);
                LineRecord line = api.Line(session, r);
                if (line.Role != "User_Owner")
                {
                    throw Api.Forbidden("InSufficientPermissions", "Soglasja lahko ureja le lastnik naročniškega razmerja.");
                }

                List<ValidationError> errors = new List<ValidationError>();
                foreach (Consent consent in (r.ConsentGroups ?? new List<ConsentGroup>()).SelectMany(gr => gr.Consents ?? new List<Consent>()))
                {
                    consent.LastUpdateDate = DateTime.Now;
                    foreach (ConsentAttribute attribute in consent.Attributes ?? new List<ConsentAttribute>())
                    {
                        int selected = attribute.ListValues?.Count(v => v.Checked == true) ?? attribute.AttributeValues?.Length ?? 0;
                        if (consent.Checked == true && (selected < attribute.MinimumRequired || (attribute.MaximumAllowed > 0 && selected > attribute.MaximumAllowed)))
                        {
                            errors.Add(Api.Field(consent.Code + "." + attribute.Code, "length_error", $"Izberi od {attribute.MinimumRequired} do {attribute.MaximumAllowed} možnosti."));
                        }
                    }
                }

                AccountRoutes.ThrowIfInvalid(errors);
                api.User(session).Consents = r;
                return Results.Ok();
            });

            g.MapGet("Consents/Quick", (HttpContext c) =>
            {
                UserRecord user = api.User(api.Auth(c));
                QuickConsent quick = Clone(state.QuickConsent);
                foreach (QuickConsentCheckBox box in quick.QuickConsentCheckBoxes)
                {
                    box.Checked = user.QuickConsents?.Contains(box.Id) ?? box.Checked;
                }

                return Api.Json(quick);
            });

            g.MapPost("Consents/Quick", async (HttpContext c) =>
            {
                UserRecord user = api.User(api.Auth(c));
                SaveQuickConsentsRequest r = await Api.ReadAsync<SaveQuickConsentsRequest>(c);
                user.QuickConsents = r.AcceptAllChannels
                    ? state.QuickConsent.QuickConsentCheckBoxes.Select(b => b.Id).ToList()
                    : (r.QuickConsentCheckBoxes ?? new List<QuickConsentCheckBox>()).Where(b => b.Checked).Select(b => b.Id).ToList();
                return Results.Ok();
            });
        }

        private static void MapWidgets(RouteGroupBuilder g, Api api)
        {
            ApiState state = api.State;

            // The widgets send the stored username and password instead of a token.
            g.MapPost("Widgets/AccountOverview", async (HttpContext c) =>
            {
                AccountOverviewRequest r = await Api.ReadAsync<AccountOverviewRequest>(c);
                (UserRecord user, LineRecord line) = WidgetLine(state, r.Username, r.Password, r.Service);
                bool prepaid = line.PackageType == PricePlanType.Prepaid;
                return Api.Json(new AccountOverviewResponse
                {
                    IsPrepaid = prepaid,
                    HasUserOnlyOneService = user.Lines.Count == 1,
                    Service = line.Service,
                    ServiceType = line.ServiceType,
                    UsageOverview = UsageRoutes.Overview(state, line),
                    PrepaidUsageOverview = prepaid ? UsageRoutes.PrepaidStatus(state, line) : null,
                });
            });

            g.MapPost("Widgets/VpnUsage", async (HttpContext c) =>
            {
                VpnUsageRequest r = await Api.ReadAsync<VpnUsageRequest>(c);
                (UserRecord user, LineRecord line) = WidgetLine(state, r.Username, r.Password, r.Service);
                CheckVpnOption(line);
                double spent = line.Spent.GetValueOrDefault("vpn");
                // The widget splits Usage into "<number> <unit>".
                string usage = spent >= 1024 ? $"{(spent / 1024).ToString("0.##", Slovenian)} GB" : $"{spent.ToString("0.##", Slovenian)} MB";
                return Api.Json(new VpnUsage { Usage = usage, Text = line.VpnData ? $"Zaščita vklopljena, porabljeno {spent:0.##} MB" : "Zaščita izklopljena" });
            });

            g.MapPost("Widgets/ToggleVpnData", async (HttpContext c) =>
            {
                ToggleVpnDataRequest r = await Api.ReadAsync<ToggleVpnDataRequest>(c);
                (UserRecord user, LineRecord line) = WidgetLine(state, r.Username, r.Password, r.Service);
                CheckVpnOption(line);
                line.VpnData = r.RequestedState;
                byte[] seed = System.Security.Cryptography.SHA256.HashData(System.Text.Encoding.UTF8.GetBytes(line.Service + r.RequestedState));
                return Api.Json(new VpnDataResponse
                {
                    PrivateKey = r.RequestedState ? Convert.ToBase64String(System.Security.Cryptography.RandomNumberGenerator.GetBytes(32)) : null,
                    Ip = r.RequestedState ? $"10.8.{seed[0]}.{seed[1] % 250 + 2}" : null,
                    PublicKey = r.RequestedState ? Convert.ToBase64String(seed) : null,
                    ServerKey = r.RequestedState ? Convert.ToBase64String(System.Security.Cryptography.SHA256.HashData(seed)) : null,
                });
            });
        }

        private static (UserRecord, LineRecord) WidgetLine(ApiState state, string username, string password, string service)
        {
            UserRecord user = AuthRoutes.SignIn(state, username, password);
            string wanted = !string.IsNullOrEmpty(service) && user.Lines.Contains(service) ? service : user.Lines.FirstOrDefault();
            LineRecord line = state.FindLine(wanted) ?? throw Api.Forbidden("UserNotAuthorizedForThisApplication", "The user has no service.");
            return (user, line);
        }

        private static void CheckVpnOption(LineRecord line)
        {
            if (!line.Options.Contains("ProtektPlus"))
            {
                throw Api.Bad(VpnUsageRequest.ProtektPlusNotEnabled, "The protection option is not active on this line.");
            }
        }

        private static T Clone<T>(T value)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value));
        }
    }
}
