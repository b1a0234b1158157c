// Stand-in for the operator's self-care web API (not available here): packages (postpaid, fixed
// line, prepaid) and options, with package changes and option (de)activations kept in the state.
using System;
using System.Collections.Generic;
using System.Linq;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.App;
using Bravinor.A1.SelfCare.Model.Options;
using Bravinor.A1.SelfCare.Model.Packages;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace SelfCareApi.Routes
{
    /// <summary>
    /// Routes of the packages (PostpaidPlans, FixedPostpaidPlans, PrepaidTariffs) and Options areas.
    /// </summary>
    public static class PackageRoutes
    {
        /// <summary>
        /// Maps the routes.
        /// </summary>
        public static void Map(RouteGroupBuilder g, Api api)
        {
            ApiState state = api.State;

            g.MapGet("PostpaidPlans", async (HttpContext c) =>
            {
                LineRecord line = api.Line(api.Auth(c), await Api.ReadAsync<RequestBase>(c));
                return Api.Json(state.PostpaidPlans.Select(p => Mark(p, line)).ToList());
            });

            g.MapGet("PostpaidPlans/{Id}", async (HttpContext c) =>
            {
                GetPackageRequest r = await Api.ReadAsync<GetPackageRequest>(c);
                LineRecord line = api.Line(api.Auth(c), r);
                return Api.Json(Mark(Find(state.PostpaidPlans, r.Id), line));
            });

            g.MapGet("PostpaidPlans/{Id}/PortalChangeRequest", async (HttpContext c) =>
            {
                PortalChangeRequest r = await Api.ReadAsync<PortalChangeRequest>(c);
                LineRecord line = api.Line(api.Auth(c), r);
                PackageBaseModel plan = line.LineUsername != null ? Find(state.FixedPlans, r.Id) : (PackageBaseModel)Find(state.PostpaidPlans, r.Id);
                return Api.Json(new PortalChangeRequestModel
                {
                    TariffName = plan.Name,
                    TariffPrice = (decimal)UsageRoutes.Price(plan.Price),
                    InformationDocumentId = "info-" + plan.Id,
                    InformationDocumentName = $"Povzetek pogodbe {plan.Name}.pdf",
                    ContractDocumentId = "contract-" + plan.Id + "-" + line.Service,
                    ContractDocumentName = $"Pogodba {plan.Name}.pdf",
                    PreContractMessage = $"Paket {plan.Name} ({plan.Price}) bo aktiviran s prvim dnem naslednjega obračunskega obdobja. Pred spremembo preberi #linkInfo# in #linkContract#.",
                });
            });

            // The pre-contract summary and the contract of a change, by the ids PortalChangeRequest
            // hands out: "info-<plan>" or "contract-<plan>-<line>".
            g.MapGet("documents/{Eid}/PortalChangePdf", async (HttpContext c) =>
            {
                PortalChangeDocumentRequest r = await Api.ReadAsync<PortalChangeDocumentRequest>(c);
                string eid = r.Eid ?? string.Empty;
                bool contract = eid.StartsWith("contract-", StringComparison.Ordinal);
                string rest = contract ? eid.Substring("contract-".Length) : eid.StartsWith("info-", StringComparison.Ordinal) ? eid.Substring("info-".Length) : string.Empty;
                string service = contract && rest.LastIndexOf('-') > 0 ? rest.Substring(rest.LastIndexOf('-') + 1) : null;
                string planId = service != null ? rest.Substring(0, rest.Length - service.Length - 1) : rest;
                PackageBaseModel plan = state.PostpaidPlans.FirstOrDefault(p => p.Id == planId) ?? (PackageBaseModel)state.FixedPlans.FirstOrDefault(p => p.Id == planId)
                    ?? throw Api.NotFound("DocumentNotFound", $"Document '{eid}' was not found.");
                return contract
                    ? Api.PdfFile($"pogodba_{plan.Id}.pdf", $"Pogodba {plan.Name}", new[] { $"Storitev: {service}", $"Paket: {plan.Name}", $"Mesecna narocnina: {plan.Price}" })
                    : Api.PdfFile($"povzetek_{plan.Id}.pdf", $"Povzetek pogodbe {plan.Name}", new[] { $"Paket: {plan.Name}", $"Mesecna narocnina: {plan.Price}", plan.Description ?? string.Empty });
            });

            g.MapGet("PostpaidPlans/{Id}/Impact", async (HttpContext c) =>
            {
                GetPackageRequest r = await Api.ReadAsync<GetPackageRequest>(c);
                LineRecord line = api.Line(api.Auth(c), r);
                PackagePostpaidModel plan = Find(state.PostpaidPlans, r.Id);
                return Api.Json(new PackageMigrationFee
                {
                    ChangePossible = plan.Id != line.PackageId && line.Status == "ACTIVE",
                    FeeInfo = "Sprememba paketa je brezplačna.",
                });
            });

            g.MapPut("PostpaidPlans/{Id}", async (HttpContext c) =>
            {
                ChangePackageRequest r = await Api.ReadAsync<ChangePackageRequest>(c);
                LineRecord line = api.Line(api.Auth(c), r);
                PackageBaseModel plan = line.LineUsername != null ? Find(state.FixedPlans, r.Id) : (PackageBaseModel)Find(state.PostpaidPlans, r.Id);
                return Api.Json(ChangePackage(api, line, plan));
            });

            g.MapGet("FixedPostpaidPlans", async (HttpContext c) =>
            {
                LineRecord line = api.Line(api.Auth(c), await Api.ReadAsync<RequestBase>(c));
                return Api.Json(state.FixedPlans.Select(p => MarkFixed(p, line)).ToList());
            });

            g.MapGet("FixedPostpaidPlans/{Id}", async (HttpContext c) =>
            {
                GetPackageRequest r = await Api.ReadAsync<GetPackageRequest>(c);
                LineRecord line = api.Line(api.Auth(c), r);
                return Api.Json(MarkFixed(Find(state.FixedPlans, r.Id), line));
            });

            g.MapGet("PrepaidTariffs", async (HttpContext c) =>
            {
                PrepaidRequestBase r = await Api.ReadAsync<PrepaidRequestBase>(c);
                LineRecord line = api.Line(api.Auth(c), r.Msisdn);
                return Api.Json(state.PrepaidTariffs.Select(p => Mark(p, line)).ToList());
            });

            g.MapPut("PrepaidTariffs/{Id}", async (HttpContext c) =>
            {
                ChangePrepaidPackageRequest r = await Api.ReadAsync<ChangePrepaidPackageRequest>(c);
                LineRecord line = api.Line(api.Auth(c), r.Msisdn);
                return Api.Json(ChangePackage(api, line, Find(state.PrepaidTariffs, r.Id)));
            });

            g.MapGet("App/PostpaidPlansConfiguration", (HttpContext c) =>
            {
                api.Auth(c);
                return Api.Json(state.PostpaidPlansConfiguration.ToObject<List<PackageGroupConfiguration>>());
            });

            foreach (string group in state.Options.Keys)
            {
                MapOptionGroup(g, api, group);
            }

            g.MapGet("Options/Tv/Hbo", async (HttpContext c) =>
            {
                LineRecord line = api.Line(api.Auth(c), await Api.ReadAsync<RequestBase>(c));
                bool active = line.Options.Contains("O3261");
                return Api.Json(new HboModel
                {
                    HboStatus = active ? "ACTIVE" : "INACTIVE",
                    HboActivationCode = active ? Math.Abs(line.Service.GetHashCode() % 100000000).ToString("D8") : null,
                });
            });

            // Dropping fixed telephony or TV from a fixed-line package is an option of its own:
            // POST drops the service, DELETE takes it back.
            foreach ((string route, string drop) in new[] { ("Options/FixedTelephony/Drop", "FixDrop"), ("Options/TV/Drop", "TvDrop") })
            {
                g.MapPost(route, async (HttpContext c) =>
                {
                    LineRecord line = api.Line(api.Auth(c), await Api.ReadAsync<RequestBase>(c));
                    return Api.Json(Toggle(api, line, drop, true));
                });
                g.MapDelete(route, async (HttpContext c) =>
                {
                    LineRecord line = api.Line(api.Auth(c), await Api.ReadAsync<RequestBase>(c));
                    return Api.Json(Toggle(api, line, drop, false));
                });
            }
        }

        private static void MapOptionGroup(RouteGroupBuilder g, Api api, string group)
        {
            ApiState state = api.State;
            g.MapGet("Options/" + group, async (HttpContext c) =>
            {
                LineRecord line = api.Line(api.Auth(c), await Api.ReadAsync<RequestBase>(c));
                return Api.Json(state.Options[group].Select(o => MarkOption(o, line)).ToList());
            });

            g.MapPost("Options/" + group + "/{OfferId}", async (HttpContext c) =>
            {
                ActivateOptionDiscountRequest r = await Api.ReadAsync<ActivateOptionDiscountRequest>(c);
                LineRecord line = api.Line(api.Auth(c), r);
                OptionModel option = state.FindOption(group, r.OfferId) ?? throw Api.NotFound(ActivateOptionRequest.OfferNotFound, $"Offer '{r.OfferId}' was not found.");
                CheckActive(line);
                if (line.Options.Contains(option.Id))
                {
                    throw Api.Bad(ActivateOptionRequest.ProductAlreadyActive, $"'{option.Name}' is already active.");
                }

                if (!string.IsNullOrEmpty(option.PromotionId) && !string.Equals(option.PromotionId, r.PromotionCode?.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    throw Api.Bad(ActivateOptionRequest.PromotionCodeNotFound, "The promotion code was not found.");
                }

                OptionModel sameGroup = state.Options[group].FirstOrDefault(o => !string.IsNullOrEmpty(option.Group) && o.Group == option.Group && line.Options.Contains(o.Id));
                if (sameGroup != null && (sameGroup.PreventDeactivation || sameGroup.CancelationDisabled))
                {
                    throw Api.Bad(ActivateOptionRequest.OrderValidationError, $"v skupini je že aktivna opcija {sameGroup.Name}.");
                }

                if (line.PackageType == PricePlanType.Prepaid)
                {
                    double price = UsageRoutes.Price(option.Price);
                    if (line.Balance < price)
                    {
                        throw Api.Bad("NotEnoughDebit", "Na vašem predplačniškem računu ni dovolj sredstev.");
                    }

                    line.Balance -= price;
                }

                // Activating an option of a group replaces the group's active option.
                line.Options.Remove(sameGroup?.Id);
                line.Options.Add(option.Id);
                api.Log.LogInformation("{Service}: option {Option} activated.", line.Service, option.Id);
                return Api.Json(Order(api, $"Opcija {option.Name} je vklopljena."));
            });

            g.MapDelete("Options/" + group + "/{ProductId}", async (HttpContext c) =>
            {
                DeactivateOptionRequest r = await Api.ReadAsync<DeactivateOptionRequest>(c);
                LineRecord line = api.Line(api.Auth(c), r);
                OptionModel option = state.FindOption(group, r.ProductId) ?? throw Api.NotFound(DeactivateOptionRequest.ProductNotFound, $"Product '{r.ProductId}' was not found.");
                CheckActive(line);
                if (!line.Options.Contains(option.Id))
                {
                    throw Api.Bad(DeactivateOptionRequest.ProductNotActive, $"'{option.Name}' is not active.");
                }

                if (option.PreventDeactivation || option.CancelationDisabled)
                {
                    throw Api.Bad(DeactivateOptionRequest.OrderValidationError, $"Opcije {option.Name} ni mogoče izklopiti.");
                }

                line.Options.Remove(option.Id);
                api.Log.LogInformation("{Service}: option {Option} deactivated.", line.Service, option.Id);
                return Api.Json(Order(api, $"Opcija {option.Name} je izklopljena."));
            });
        }

        private static OrderResult ChangePackage(Api api, LineRecord line, PackageBaseModel plan)
        {
            CheckActive(line);
            if (plan.Id == line.PackageId)
            {
                throw Api.Bad(ChangePackageRequest.PackageAlreadyActive, $"Paket {plan.Name} je že aktiven.");
            }

            bool fits = plan is PackagePrepaidModel ? line.PackageType == PricePlanType.Prepaid
                : plan is PackagePostpaidLineUsernameModel ? line.LineUsername != null
                : line.PackageType != PricePlanType.Prepaid && line.LineUsername == null;
            if (!fits)
            {
                throw Api.Bad(ChangePackageRequest.OrderValidationError, "sprememba paketa ni mogoča.");
            }

            line.PackageId = plan.Id;
            api.Log.LogInformation("{Service}: package changed to {Package}.", line.Service, plan.Id);
            return Order(api, string.IsNullOrEmpty(plan.NotificationMessageAfterChange) ? $"Paket je spremenjen v {plan.Name}." : plan.NotificationMessageAfterChange);
        }

        private static OrderResult Toggle(Api api, LineRecord line, string option, bool on)
        {
            CheckActive(line);
            if (line.LineUsername == null)
            {
                throw Api.Bad(ActivateOptionRequest.OrderValidationError, "The line has no fixed-line package.");
            }

            if (line.Options.Contains(option) == on)
            {
                throw Api.Bad(on ? ActivateOptionRequest.ProductAlreadyActive : DeactivateOptionRequest.ProductNotActive, "Nothing to change.");
            }

            if (on)
            {
                line.Options.Add(option);
            }
            else
            {
                line.Options.Remove(option);
            }

            api.Log.LogInformation("{Service}: {Drop} {State}.", line.Service, option, on ? "on" : "off");
            return Order(api, "Sprememba paketa je oddana.");
        }

        private static void CheckActive(LineRecord line)
        {
            if (line.Status != "ACTIVE")
            {
                throw Api.Bad(ActivateOptionRequest.OrderValidationError, "Storitev ni aktivna.");
            }
        }

        private static OrderResult Order(Api api, string message)
        {
            return new OrderResult { Message = message, TransactionId = api.State.NextId().ToString() };
        }

        private static T Find<T>(List<T> list, string id) where T : PackageBaseModel
        {
            return list.FirstOrDefault(p => p.Id == id) ?? throw Api.NotFound(ChangePackageRequest.PackageNotFound, $"Package '{id}' was not found.");
        }

        private static T Clone<T>(T value)
        {
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(value));
        }

        private static T Mark<T>(T plan, LineRecord line) where T : PackageBaseModel
        {
            // The app reads IsProduct as "the line's current package" and IsActive as "a change to it is possible".
            T copy = Clone(plan);
            copy.IsProduct = plan.Id == line.PackageId;
            copy.ChangePossible = !copy.IsProduct && line.Status == "ACTIVE";
            copy.IsActive = copy.ChangePossible;
            return copy;
        }

        private static PackagePostpaidLineUsernameModel MarkFixed(PackagePostpaidLineUsernameModel plan, LineRecord line)
        {
            PackagePostpaidLineUsernameModel copy = Mark(plan, line);
            copy.FixDropActive = copy.IsProduct && line.Options.Contains("FixDrop");
            copy.TvDropActive = copy.IsProduct && line.Options.Contains("TvDrop");
            // The fees follow the line's drops: each drop takes off its own reduction of the full fee.
            double fee = UsageRoutes.Price(plan.MonthlyFee ?? plan.Price);
            double fix = plan.FixFeeDropped != null ? fee - UsageRoutes.Price(plan.FixFeeDropped) : 0;
            double tv = plan.TvFeeDropped != null ? fee - UsageRoutes.Price(plan.TvFeeDropped) : 0;
            double actual = fee - (copy.FixDropActive ? fix : 0) - (copy.TvDropActive ? tv : 0);
            copy.MonthlyFeeActual = BillRoutes.Money(actual) + " / m";
            copy.FixFeeActivated = plan.FixFeeActivated != null ? BillRoutes.Money(actual + (copy.FixDropActive ? fix : 0)) : null;
            copy.FixFeeDropped = plan.FixFeeDropped != null ? BillRoutes.Money(actual - (copy.FixDropActive ? 0 : fix)) : null;
            copy.TvFeeActivated = plan.TvFeeActivated != null ? BillRoutes.Money(actual + (copy.TvDropActive ? tv : 0)) : null;
            copy.TvFeeDropped = plan.TvFeeDropped != null ? BillRoutes.Money(actual - (copy.TvDropActive ? 0 : tv)) : null;
            return copy;
        }

        private static OptionModel MarkOption(OptionModel option, LineRecord line)
        {
            // As for packages: IsProduct = the line owns the option, IsActive = it can be switched.
            OptionModel copy = Clone(option);
            copy.IsProduct = line.Options.Contains(option.Id);
            copy.ChangePossible = line.Status == "ACTIVE" && !(copy.IsProduct && (option.PreventDeactivation || option.CancelationDisabled));
            copy.IsActive = copy.ChangePossible;
            return copy;
        }
    }
}
