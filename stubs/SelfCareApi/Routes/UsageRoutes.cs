// Stand-in for the operator's self-care web API (not available here): usage of the current billing
// cycle, past months, mobile payments and the prepaid account, computed from the line's state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.Limitations;
using Bravinor.A1.SelfCare.Model.Usage;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace SelfCareApi.Routes
{
    /// <summary>
    /// Routes of the Usage area, PrepaidAccount and the mobile-payment limitation.
    /// </summary>
    public static class UsageRoutes
    {
        private static readonly CultureInfo Slovenian = new CultureInfo("sl-SI");

        /// <summary>
        /// Maps the routes.
        /// </summary>
        public static void Map(RouteGroupBuilder g, Api api)
        {
            ApiState state = api.State;

            // Usage/overview and Usage/overview?version=v4 answer alike.
            g.MapGet("Usage/overview", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                LineRecord line = api.Line(session, await Api.ReadAsync<RequestBase>(c));
                return Api.Json(new List<QuickUsageModel> { Overview(state, line) });
            });

            g.MapGet("Usage/analysis", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                LineRecord line = api.Line(session, await Api.ReadAsync<RequestBase>(c));
                UsageAnalysisModel model = new UsageAnalysisModel();
                model.UsageAnalysisData.Add(CurrentMonth(state, line));
                foreach (UsageCounter month in line.History.OrderByDescending(h => h.Period))
                {
                    model.UsageAnalysisData.Add(month);
                }

                return Api.Json(model);
            });

            g.MapGet("Usage/mobilepayments", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                UsageMobilePaymentsRequest r = await Api.ReadAsync<UsageMobilePaymentsRequest>(c);
                LineRecord line = api.Line(session, r);
                DateTime start = CycleStart(line);
                List<Payment> payments = line.MobilePayments
                    .Where(p => !r.ForCurrentBillingCycle || p.CreatedDateTime >= start)
                    .OrderByDescending(p => p.CreatedDateTime).ToList();
                payments.ForEach(p => p.FormatAmount = p.Amount.ToString("0.00", Slovenian));
                double total = payments.Sum(p => p.Amount);
                return Api.Json(new MobilePayments
                {
                    BillingCycle = line.CycleDay,
                    TotalAmount = total,
                    TotalAmountFormated = total.ToString("0.00", Slovenian) + " €",
                    Payments = payments,
                });
            });

            g.MapGet("Limitations/MobilePayments/{Id}", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                LimitationsMobilePaymentRequest r = await Api.ReadAsync<LimitationsMobilePaymentRequest>(c);
                LineRecord line = api.Line(session, r);
                double spent = line.MobilePayments.Where(p => p.CreatedDateTime >= CycleStart(line)).Sum(p => p.Amount);
                return Api.Json(new MobilePaymentLimitation
                {
                    Id = r.Id,
                    Name = "Mobilna plačila",
                    Activated = !line.Options.Contains("O3501"),
                    Amount = line.MobilePaymentLimit,
                    Currency = "EUR",
                    Description = $"V tem obdobju porabljeno {spent.ToString("0.00", Slovenian)} € od {line.MobilePaymentLimit.ToString("0.00", Slovenian)} €.",
                    IsChangePossible = line.Role == "User_Owner",
                });
            });

            g.MapGet("PrepaidAccount/status", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                PrepaidRequestBase r = await Api.ReadAsync<PrepaidRequestBase>(c);
                LineRecord line = api.Line(session, r.Msisdn);
                return Api.Json(PrepaidStatus(state, line));
            });
        }

        /// <summary>
        /// First day of the line's current billing cycle.
        /// </summary>
        public static DateTime CycleStart(LineRecord line)
        {
            DateTime today = DateTime.Today;
            DateTime start = new DateTime(today.Year, today.Month, Math.Min(line.CycleDay, DateTime.DaysInMonth(today.Year, today.Month)));
            return start > today ? start.AddMonths(-1) : start;
        }

        /// <summary>
        /// What the line costs in the current cycle: its package and options plus extra charges.
        /// </summary>
        public static double CycleAmount(ApiState state, LineRecord line)
        {
            double package = Price(state.PostpaidPlans.FirstOrDefault(p => p.Id == line.PackageId)?.Price)
                + Price(state.FixedPlans.FirstOrDefault(p => p.Id == line.PackageId)?.Price);
            double options = line.Options.Sum(id => Price(state.Options.Values.SelectMany(o => o).FirstOrDefault(o => o.Id == id)?.Price));
            return Math.Round(package + options + line.ExtraAmount, 2);
        }

        /// <summary>
        /// The quick usage of the current cycle: for each counter the line's package and options
        /// include, a "key" entry with what is left, a "fu_key" entry with the allowance and a "used_key"
        /// entry with what was used (the detail page's "used" column).
        /// </summary>
        public static QuickUsageModel Overview(ApiState state, LineRecord line)
        {
            QuickUsageModel model = new QuickUsageModel
            {
                Service = line.Service,
                ServiceType = line.ServiceType,
                TotalAmount = line.PackageType == PricePlanType.Prepaid ? (double?)null : CycleAmount(state, line),
                TotalAmountCurrency = "EUR",
                BillingCycleStartDate = CycleStart(line),
                UsageUntilDate = DateTime.Now,
            };
            foreach (CounterInfo counter in state.Counters)
            {
                double total = state.Allowance(line, counter.Key);
                double spent = line.Spent.GetValueOrDefault(counter.Key);
                if (total <= 0 && spent <= 0)
                {
                    continue;
                }

                double left = Math.Max(0, total - spent);
                string disclaimer = line.Disclaimers.GetValueOrDefault(counter.Key);
                model.QuickUsages.Add(new QuickUsageCharacteristic { Key = counter.Key, CharacteristicDescription = counter.Description, CharacteristicDisclaimer = disclaimer, Unit = counter.Unit, Value = left, SpentVolume = spent.ToString("0.##", Slovenian), RefreshTime = DateTime.Now });
                model.QuickUsages.Add(new QuickUsageCharacteristic { Key = "fu_" + counter.Key, CharacteristicDescription = counter.Description, CharacteristicDisclaimer = disclaimer, Unit = counter.Unit, Value = total, SpentVolume = spent.ToString("0.##", Slovenian), RefreshTime = DateTime.Now });
                model.QuickUsages.Add(new QuickUsageCharacteristic { Key = "used_" + counter.Key, CharacteristicDescription = counter.Description, Unit = counter.Unit, Value = spent, SpentVolume = spent.ToString("0.##", Slovenian), RefreshTime = DateTime.Now });
                model.OverviewUsagesKeys.Add("fu_" + counter.Key);
                model.DetailUsagesKeys.Add("used_" + counter.Key);
                switch (counter.Key)
                {
                    case "MB_data_sloRoamingEU":
                        model.AvailableData = left;
                        model.SpentData = spent;
                        model.DataUsageDisplayText = $"{spent.ToString("0.##", Slovenian)} / {total.ToString("0.##", Slovenian)} MB";
                        break;
                    case "calls":
                        model.AvailableCalls = left;
                        model.SpentCalls = spent;
                        break;
                    case "sms":
                        model.AvailableSms = left;
                        model.SpentSms = spent;
                        break;
                }
            }

            return model;
        }

        /// <summary>
        /// The prepaid account of a line.
        /// </summary>
        public static PrepaidQuickUsage PrepaidStatus(ApiState state, LineRecord line)
        {
            return new PrepaidQuickUsage
            {
                AccountBalance = Math.Round(line.Balance, 2),
                FreeSmsLeft = Math.Max(0, state.Allowance(line, "sms") - line.Spent.GetValueOrDefault("sms")).ToString("0", Slovenian),
                ExpiryDate = line.ExpiryDate,
                DeactivateDate = line.ExpiryDate?.AddMonths(6),
                PackageName = state.PrepaidTariffs.FirstOrDefault(t => t.Id == line.PackageId)?.Name,
                ActivationDate = line.ActivationDate,
            };
        }

        /// <summary>
        /// A price written as text ("19,99 €") as a number.
        /// </summary>
        public static double Price(string text)
        {
            string digits = new string((text ?? string.Empty).Where(ch => char.IsDigit(ch) || ch == ',' || ch == '.').ToArray()).Replace(',', '.');
            return double.TryParse(digits, NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : 0;
        }

        private static UsageCounter CurrentMonth(ApiState state, LineRecord line)
        {
            return new UsageCounter
            {
                Service = line.Service,
                SubscriberServiceType = line.ServiceType.ToString(),
                Period = DateTime.Today.ToString("yyyyMM"),
                Amount = new TotalAmount { Currency = "EUR", Value = CycleAmount(state, line), Tax = Math.Round(CycleAmount(state, line) * 0.22 / 1.22, 2) },
                UsageCharacteristicValueList = state.Counters.Select(k => new UsageCharacteristicValue
                {
                    CharacteristicType = k.AnalysisKey ?? k.Key,
                    CharacteristicDescription = k.Description,
                    CharacteristicUnit = k.Unit.ToString(),
                    SpentVolume = line.Spent.GetValueOrDefault(k.Key),
                    TotalVolume = state.Allowance(line, k.Key),
                    RefreshTime = DateTime.Now,
                }).ToList(),
            };
        }
    }
}
