// Stand-in for the operator's self-care web API (not available here): bills with their PDFs, bill
// settings, SEPA direct debit, card payment orders and prepaid top-ups, kept in the line's state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.Bills;
using Bravinor.A1.SelfCare.Model.BillSettings;
using Bravinor.A1.SelfCare.Model.PaymentOrders;
using Bravinor.A1.SelfCare.Model.TopUps;
using Bravinor.A1.SelfCare.Model.Usage;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Logging;

namespace SelfCareApi.Routes
{
    /// <summary>
    /// Routes of the Bills, BillSettings, PaymentOrders and TopUps areas.
    /// </summary>
    public static class BillRoutes
    {
        private static readonly CultureInfo Slovenian = new CultureInfo("sl-SI");

        /// <summary>
        /// Maps the routes.
        /// </summary>
        public static void Map(RouteGroupBuilder g, Api api)
        {
            ApiState state = api.State;

            g.MapGet("Bills", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                RequestBase r = await Api.ReadAsync<RequestBase>(c);
                LineRecord line = api.Line(session, r);
                return Api.Json(new BillModel
                {
                    PaymentDelay = CanDelay(line),
                    BillInfos = line.Bills.OrderByDescending(b => b.Date).Select(b => Info(line, b)).ToList(),
                    SpecRequests = line.Itemized
                        ? new List<SpecReqInfo> { new SpecReqInfo { Ban = line.Ban, Ben = line.Ben, Service = line.Service, ServiceType = r?.ServiceType ?? default } }
                        : new List<SpecReqInfo>(),
                });
            });

            g.MapGet("Bills/{Id}/Pdf", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                GetBillRequest r = await Api.ReadAsync<GetBillRequest>(c);
                (LineRecord line, BillRecord bill) = FindBill(api, session, r.Id, r.Service);
                UserRecord user = api.User(session);
                List<string> lines = new List<string>
                {
                    $"Narocnik: {user.FirstName} {user.LastName}",
                    $"Storitev: {line.Service}   BAN {line.Ban}   BEN {line.Ben}",
                    $"Datum racuna: {bill.Date:dd.MM.yyyy}   Rok placila: {bill.DueDate:dd.MM.yyyy}",
                    string.Empty,
                };
                lines.AddRange(bill.Items.Select(i => $"{i.Key}: {Money(i.Value)}"));
                lines.Add(string.Empty);
                lines.Add($"Skupaj za placilo: {Money(bill.Amount)}   (DDV {Money(Math.Round(bill.Amount * 0.22 / 1.22, 2))})");
                lines.Add($"Stanje: {(bill.Paid ? "placano" : "neplacano")}");
                return Api.PdfFile($"racun_{bill.Id}.pdf", $"Racun {bill.Id}", lines);
            });

            g.MapGet("Bills/{Id}/Spec/Pdf", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                GetBillRequest r = await Api.ReadAsync<GetBillRequest>(c);
                (LineRecord line, BillRecord bill) = FindBill(api, session, r.Id, r.Service);
                if (!line.Itemized)
                {
                    throw Api.NotFound("NotFound", "The line has no itemised bill.");
                }

                string period = bill.Date.AddMonths(-1).ToString("yyyyMM");
                UsageCounter usage = line.History.FirstOrDefault(h => h.Period == period);
                List<string> lines = new List<string> { $"Storitev: {line.Service}   obdobje {period}", string.Empty };
                lines.AddRange(usage?.UsageCharacteristicValueList?.Select(u => $"{u.CharacteristicDescription}: {u.SpentVolume:0.##} {u.CharacteristicUnit}") ?? new string[0]);
                lines.AddRange(bill.Items.Select(i => $"{i.Key}: {Money(i.Value)}"));
                return Api.PdfFile($"specifikacija_{bill.Id}.pdf", $"Specifikacija racuna {bill.Id}", lines);
            });

            g.MapPost("Bills/PaymentDelay", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                LineRecord line = api.Line(session, await Api.ReadAsync<RequestBase>(c));
                if (!CanDelay(line))
                {
                    throw line.PaymentDelayDate != null ? Api.Bad("OrderDuplicatedError", "The payment was deferred in the last 30 days.") : Api.Bad("BillNotFound", "There is no overdue bill.");
                }

                // The payment of the overdue bills is deferred for 10 days, at most once in 30 days.
                line.Bills.Where(b => !b.Paid && b.DueDate < DateTime.Today).ToList().ForEach(b => b.DueDate = DateTime.Today.AddDays(10));
                line.PaymentDelayDate = DateTime.Today;
                return Results.Ok();
            });

            MapBillSettings(g, api);
            MapPayments(g, api);
            MapTopUps(g, api);
        }

        private static void MapBillSettings(RouteGroupBuilder g, Api api)
        {
            ApiState state = api.State;

            g.MapGet("BillSettings/BillType", async (HttpContext c) =>
            {
                LineRecord line = api.Line(api.Auth(c), await Api.ReadAsync<RequestBase>(c));
                return Api.Json(new BillTypeModel
                {
                    BillTypeId = line.BillTypeId,
                    BillingType = line.BillTypeId != null ? state.BillTypes.GetValueOrDefault(line.BillTypeId) : null,
                    Email = line.BillEmail,
                    SmsReminder = line.SmsReminder,
                    SmsReminderPhoneNumber = line.SmsReminderPhoneNumber,
                    SmsDueDateReminder = line.SmsDueDateReminder,
                    IsChangePossible = line.Role == "User_Owner" && line.PackageType != PricePlanType.Prepaid,
                    BillTypes = state.BillTypes,
                });
            });

            g.MapPut("BillSettings/BillType", async (HttpContext c) =>
            {
                ChangeBillTypeRequest r = await Api.ReadAsync<ChangeBillTypeRequest>(c);
                LineRecord line = api.Line(api.Auth(c), r);
                List<ValidationError> errors = new List<ValidationError>();
                if (r.BillType == null || !state.BillTypes.ContainsKey(r.BillType))
                {
                    errors.Add(Api.Field("BillType", RequestBase.NotEmptyError, "Unknown bill type."));
                }

                if ((r.BillType == "O216" || r.BillType == "O218") && (r.Email == null || !r.Email.Contains('@')))
                {
                    errors.Add(Api.Field("Email", "email_error", "e-naslov ni pravilen"));
                }

                if (r.SmsReminder && ApiState.Normalize(r.SmsReminderPhoneNumber).Length != 9)
                {
                    errors.Add(Api.Field("SmsReminderPhoneNumber", "length_error", "neveljavna telefonska številka"));
                }

                AccountRoutes.ThrowIfInvalid(errors);
                if (r.BillType == line.BillTypeId && r.Email == line.BillEmail && r.SmsReminder == line.SmsReminder && r.SmsDueDateReminder == line.SmsDueDateReminder)
                {
                    throw Api.Bad("OrderDuplicatedError", "Nothing to change.");
                }

                line.BillTypeId = r.BillType;
                line.BillEmail = r.Email;
                line.SmsReminder = r.SmsReminder;
                line.SmsReminderPhoneNumber = r.SmsReminder ? ApiState.Normalize(r.SmsReminderPhoneNumber) : null;
                line.SmsDueDateReminder = r.SmsDueDateReminder;
                return Api.Json(new OrderResult { Message = $"Vrsta računa je spremenjena v {state.BillTypes[r.BillType]}.", TransactionId = state.NextId().ToString() });
            });

            g.MapGet("BillSettings/BillItemized", async (HttpContext c) =>
            {
                LineRecord line = api.Line(api.Auth(c), await Api.ReadAsync<RequestBase>(c));
                return Api.Json(new BillItemizedModel { IsBillItemized = line.Itemized, IsChangePossible = line.Role == "User_Owner" });
            });

            g.MapPut("BillSettings/BillItemized", async (HttpContext c) =>
            {
                ChangeBillItemizedRequest r = await Api.ReadAsync<ChangeBillItemizedRequest>(c);
                LineRecord line = api.Line(api.Auth(c), r);
                if (line.Itemized == r.IsBillItemized)
                {
                    throw Api.Bad("OrderDuplicatedError", "Nothing to change.");
                }

                line.Itemized = r.IsBillItemized;
                return Api.Json(new OrderResult { Message = "Nastavitev specifikacije je spremenjena.", TransactionId = state.NextId().ToString() });
            });

            g.MapGet("BillSettings/BillCycle", async (HttpContext c) =>
            {
                LineRecord line = api.Line(api.Auth(c), await Api.ReadAsync<RequestBase>(c));
                return Api.Json(new BillingCycleModel
                {
                    IsChangePosible = line.Role == "User_Owner" && line.Status == "ACTIVE",
                    BillingCycles = state.BillingCycles.Select(b => new BillingCycleData
                    {
                        BillingCycleId = b.BillingCycleId,
                        BillingCycleDay = b.BillingCycleDay,
                        Description = b.Description,
                        OneTimeFee = b.OneTimeFee,
                        IsSelected = b.BillingCycleId == line.BillingCycleId,
                    }).ToList(),
                });
            });

            g.MapPut("BillSettings/BillCycle", async (HttpContext c) =>
            {
                ChangeBillCycleRequest r = await Api.ReadAsync<ChangeBillCycleRequest>(c);
                LineRecord line = api.Line(api.Auth(c), r);
                BillingCycleData cycle = state.BillingCycles.FirstOrDefault(b => b.BillingCycleId == r.BillingCycleId) ?? throw Api.Bad("OrderValidationError", "Unknown billing cycle.");
                if (cycle.BillingCycleId == line.BillingCycleId)
                {
                    throw Api.Bad("OrderDuplicatedError", "The billing cycle is already selected.");
                }

                line.BillingCycleId = cycle.BillingCycleId;
                line.CycleDay = cycle.BillingCycleDay;
                return Api.Json(new OrderResult { Message = $"Obračunsko obdobje je spremenjeno: {cycle.Description}", TransactionId = state.NextId().ToString() });
            });

            g.MapGet("BillSettings/SDD", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                LineRecord line = api.Line(session, await Api.ReadAsync<RequestBase>(c));
                return Api.Json(Sepa(state, api.User(session), line));
            });

            g.MapPost("BillSettings/ValidateIbanAndGetBic", async (HttpContext c) =>
            {
                api.Auth(c);
                ValidateIbanAndGetBicRequest r = await Api.ReadAsync<ValidateIbanAndGetBicRequest>(c);
                string iban = CheckIban(state, r.Iban, out string bic);
                return Api.Json(new BicResponse { Iban = iban, Bic = bic });
            });

            // Activating (POST), changing (PUT) and ending (DELETE) the direct debit all need the
            // SMS code of the "Sepa" operation.
            g.MapPost("BillSettings/SDD", (Func<HttpContext, System.Threading.Tasks.Task<IResult>>)(c => ChangeSepa(api, c, true)));
            g.MapPut("BillSettings/SDD", (Func<HttpContext, System.Threading.Tasks.Task<IResult>>)(c => ChangeSepa(api, c, true)));
            g.MapDelete("BillSettings/SDD", (Func<HttpContext, System.Threading.Tasks.Task<IResult>>)(c => ChangeSepa(api, c, false)));

            g.MapGet("BillSettings/SDD/{Eid}/Pdf", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                GetSepaDocumentRequest r = await Api.ReadAsync<GetSepaDocumentRequest>(c);
                UserRecord user = api.User(session);
                LineRecord line = user.Lines.Select(state.FindLine).FirstOrDefault(l => l?.Sepa?.SepaDocument?.Eid == r.Eid) ?? throw Api.NotFound("NotFound", "The document was not found.");
                SepaSettings sepa = line.Sepa;
                return Api.PdfFile(sepa.SepaDocument.FileName, "Soglasje za SEPA direktno obremenitev", new[]
                {
                    $"Placnik: {sepa.FirstName} {sepa.LastName}, {sepa.Address}",
                    $"IBAN: {sepa.Iban}   BIC: {sepa.Bic}",
                    $"Referenca: {sepa.BanBen}   Datum soglasja: {sepa.DateOfAgrement:dd.MM.yyyy}",
                    $"Stanje: {(sepa.Activated ? "aktivno" : "preklicano")}",
                });
            });
        }

        private static void MapPayments(RouteGroupBuilder g, Api api)
        {
            ApiState state = api.State;

            g.MapPost("PaymentOrders/Bills", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                BillPaymentOrderRequest r = await Api.ReadAsync<BillPaymentOrderRequest>(c);
                (LineRecord line, BillRecord bill) = FindBill(api, session, r.BillId, r.Service);
                if (bill.Paid)
                {
                    throw Api.Bad("OrderValidationError", "The bill is already paid.");
                }

                if (state.Orders.Values.Any(o => o.BillId == bill.Id && o.Status == "pending"))
                {
                    throw Api.Bad("OrderInProgress", "A payment of this bill is in progress.");
                }

                return Api.Json(NewOrder(api, c, new PaymentOrder { Service = line.Service, BillId = bill.Id, Amount = bill.Amount }));
            });

            g.MapPost("PaymentOrders/TopUps/Validate", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                TopUpPaymentOrderRequest r = await Api.ReadAsync<TopUpPaymentOrderRequest>(c);
                CheckCardTopUp(state, r);
                return Results.Ok();
            });

            g.MapPost("PaymentOrders/TopUps", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                TopUpPaymentOrderRequest r = await Api.ReadAsync<TopUpPaymentOrderRequest>(c);
                LineRecord recipient = CheckCardTopUp(state, r);
                return Api.Json(NewOrder(api, c, new PaymentOrder { Service = session.Service, RecipientPhoneNumber = recipient.Service, Amount = r.Amount }));
            });

            // The card payment page the RedirectUrl opens: paying completes the order
            // (?result=cancel aborts it), and the page hands the result to the app's web view
            // bridge (invokeCSharpAction).
            g.MapGet("PaymentOrders/Pay/{TransactionId}", (HttpContext c, string transactionId) =>
            {
                PaymentOrder order = state.Orders.GetValueOrDefault(transactionId) ?? throw Api.NotFound("NotFound", "The order was not found.");
                if (order.Status == "pending")
                {
                    order.Status = c.Request.Query["result"] == "cancel" ? "aborted" : "processed";
                    if (order.Status == "processed")
                    {
                        Complete(api, order);
                    }
                }

                string result = $"{{\"transactionId\":\"{order.TransactionId}\",\"status\":\"{order.Status}\",\"amount\":{order.Amount.ToString(CultureInfo.InvariantCulture)}}}";
                return Results.Content($"<html><body><p>Plačilo {Money(order.Amount)}: {order.Status}</p><script>var result = {result}; (function report() {{ if (typeof invokeCSharpAction === 'function') {{ invokeCSharpAction(JSON.stringify({{ a: 'paymentResult', d: JSON.stringify(result) }})); }} else {{ setTimeout(report, 100); }} }})();</script><pre>{result}</pre></body></html>", "text/html");
            });
        }

        private static void MapTopUps(RouteGroupBuilder g, Api api)
        {
            ApiState state = api.State;

            g.MapGet("TopUps", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                TopUpsFilter r = await Api.ReadAsync<TopUpsFilter>(c);
                LineRecord line = api.Line(session, r.Service);
                List<TopUp> list = line.TopUps
                    .Where(t => (r.StartDate == null || t.RechargingDate >= r.StartDate) && (r.EndDate == null || t.RechargingDate <= r.EndDate))
                    .OrderByDescending(t => t.RechargingDate).ToList();
                if (r.SortOrder == "asc")
                {
                    list.Reverse();
                }

                r.SetPageCount(list);
                r.TotalElementCount = list.Count;
                if (!r.ShowAllItems && r.PageSize > 0)
                {
                    list = list.Skip((Math.Max(1, r.Page ?? 1) - 1) * r.PageSize.Value).Take(r.PageSize.Value).ToList();
                }

                return Api.Json(new TopUpsModel { Filter = r, Vouchers = list });
            });

            g.MapPost("TopUps/Transfer/Validate", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                TopUpTransferRequest r = await Api.ReadAsync<TopUpTransferRequest>(c);
                CheckTransfer(state, api.Line(session, r), r);
                return Results.Ok();
            });

            g.MapPost("TopUps/Transfer", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                TopUpTransferRequest r = await Api.ReadAsync<TopUpTransferRequest>(c);
                LineRecord sender = api.Line(session, r);
                LineRecord recipient = CheckTransfer(state, sender, r);
                sender.Balance -= r.Amount;
                recipient.Balance += r.Amount;
                recipient.TopUps.Add(new TopUp { RechargingDate = DateTime.Now, Amount = new TotalAmount { Currency = "EUR", Value = r.Amount }, Description = $"Storitev Polni s številke {sender.Service}" });
                api.Log.LogInformation("Transfer {Amount} EUR from {Sender} to {Recipient}.", r.Amount, sender.Service, recipient.Service);
                return Api.Json(new OrderResult { Message = $"Na številko {recipient.Service} je preneseno {Money(r.Amount)}.", TransactionId = state.NextId().ToString() });
            });

            g.MapPost("TopUps/Bill/Pdf", async (HttpContext c) =>
            {
                Session session = api.Auth(c);
                UserRecord user = api.User(session);
                CreateTopUpBillPdfRequest r = await Api.ReadAsync<CreateTopUpBillPdfRequest>(c);
                List<ValidationError> errors = new List<ValidationError>();
                foreach ((string name, string value) in new[] { ("CustomerName", r.CustomerName), ("CustomerStreet", r.CustomerStreet), ("CustomerCity", r.CustomerCity) })
                {
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        errors.Add(Api.Field(name, RequestBase.NotEmptyError, $"{name} is required."));
                    }
                }

                AccountRoutes.ThrowIfInvalid(errors);
                PaymentOrder order = state.Orders.GetValueOrDefault(r.TransactionId ?? string.Empty);
                if (order == null || order.RecipientPhoneNumber == null || !user.Lines.Contains(order.Service))
                {
                    throw Api.Bad(CreateTopUpBillPdfRequest.WrongTransactionId, CreateTopUpBillPdfRequest.WrongTransactionIdDescription);
                }

                if (order.Status != "processed")
                {
                    throw Api.Bad(CreateTopUpBillPdfRequest.WrongTransactionStatus, CreateTopUpBillPdfRequest.WrongTransactionStatusDescription);
                }

                if (r.IsCustomerTaxablePerson && (r.CustomerTaxNumber ?? string.Empty).Trim().Length != 8)
                {
                    throw Api.Bad(CreateTopUpBillPdfRequest.InvalidTaxNumber, CreateTopUpBillPdfRequest.InvalidTaxNumberDescription);
                }

                return Api.PdfFile($"racun_polnitev_{order.TransactionId}.pdf", $"Racun za polnitev {order.TransactionId}", new[]
                {
                    $"Kupec: {r.CustomerName}, {r.CustomerStreet}, {r.CustomerCity}" + (r.IsCustomerTaxablePerson ? $", ID za DDV SI{r.CustomerTaxNumber.Trim()}" : string.Empty),
                    $"Polnitev stevilke {order.RecipientPhoneNumber}, {order.Created:dd.MM.yyyy HH:mm}",
                    $"Znesek: {Money(order.Amount)}   (DDV {Money(Math.Round(order.Amount * 0.22 / 1.22, 2))})",
                });
            });
        }

        /// <summary>
        /// A bill as the bill list shows it.
        /// </summary>
        public static Payment Info(LineRecord line, BillRecord bill)
        {
            return new Payment
            {
                Ban = line.Ban,
                Ben = line.Ben,
                Service = line.Service,
                BillId = bill.Id,
                Month = bill.Date.AddMonths(-1).ToString("MMMM", Slovenian),
                Year = bill.Date.AddMonths(-1).Year.ToString(),
                Amount = bill.Amount,
                FormatAmount = bill.Amount.ToString("0.00", Slovenian),
                DueDate = bill.DueDate,
                CreatedDateTime = bill.Date,
                Status = bill.Paid ? "plačano" : "neplačano",
                StatusClosed = bill.Paid,
                CanPayBill = !bill.Paid,
                CanViewBill = true,
                CanViewBillSpec = line.Itemized,
                Eid = bill.Id,
            };
        }

        /// <summary>
        /// Whether the line has an overdue bill whose payment may be deferred (once in 30 days).
        /// </summary>
        private static bool CanDelay(LineRecord line)
        {
            return line.Bills.Any(b => !b.Paid && b.DueDate < DateTime.Today) && (line.PaymentDelayDate == null || line.PaymentDelayDate < DateTime.Today.AddDays(-30));
        }

        /// <summary>
        /// An amount in euros as the app shows it.
        /// </summary>
        public static string Money(double amount)
        {
            return amount.ToString("0.00", Slovenian) + " €";
        }

        private static (LineRecord, BillRecord) FindBill(Api api, Session session, string billId, string service)
        {
            UserRecord user = api.User(session);
            IEnumerable<LineRecord> lines = string.IsNullOrEmpty(service) ? user.Lines.Select(api.State.FindLine).Where(l => l != null) : new[] { api.Line(session, service) };
            foreach (LineRecord line in lines)
            {
                BillRecord bill = line.Bills.FirstOrDefault(b => b.Id == billId);
                if (bill != null)
                {
                    return (line, bill);
                }
            }

            throw Api.NotFound("BillNotFound", $"Bill '{billId}' was not found.");
        }

        private static SepaSettings Sepa(ApiState state, UserRecord user, LineRecord line)
        {
            return line.Sepa ?? new SepaSettings
            {
                Activated = false,
                IsChangePossible = line.Role == "User_Owner",
                FirstName = user.FirstName,
                LastName = user.LastName,
                Address = line.Holder.GetValueOrDefault("Street"),
                BanBen = line.Ban + "-" + line.Ben,
                PayerCode = line.Ban,
                DayOfDebit = "18",
                DateOfAgrement = DateTime.Today,
                ContactMobileNumber = user.ContactMsisdn,
                IssuerName = state.SepaCreditor?.IssuerName,
                IssuerTaxNumber = state.SepaCreditor?.IssuerTaxNumber,
                IssuerAddress = state.SepaCreditor?.IssuerAddress,
                IssuerZipCode = state.SepaCreditor?.IssuerZipCode,
                IssuerZip = state.SepaCreditor?.IssuerZip,
                IssuerCountry = state.SepaCreditor?.IssuerCountry,
                IssuerTermsUrl = state.SepaCreditor?.IssuerTermsUrl,
            };
        }

        private static async System.Threading.Tasks.Task<IResult> ChangeSepa(Api api, HttpContext c, bool activate)
        {
            Session session = api.Auth(c);
            ChangeSepaRequest r = await Api.ReadAsync<ChangeSepaRequest>(c);
            LineRecord line = api.Line(session, r);
            SepaSettings sepa = Sepa(api.State, api.User(session), line);
            if (!sepa.IsChangePossible)
            {
                throw Api.Bad("OrderValidationError", "The direct debit cannot be changed for this line.");
            }

            string bic = null;
            string iban = activate ? CheckIban(api.State, r.Iban, out bic) : null;
            if (activate && sepa.Activated && iban == sepa.Iban)
            {
                throw Api.Bad("OrderDuplicatedError", "The direct debit already uses this IBAN.");
            }

            if (!activate && !sepa.Activated)
            {
                throw Api.Bad("OrderValidationError", "The direct debit is not active.");
            }

            api.CheckCode(r.SmsVerificationId, r.SmsCode, "Sepa");
            sepa.Activated = activate;
            if (activate)
            {
                string eid = api.State.NextId().ToString();
                sepa.Iban = iban;
                sepa.Bic = bic;
                sepa.DateOfAgrement = DateTime.Today;
                sepa.DayOfDebit = "18";
                sepa.SepaDocument = new SepaDocument { Eid = eid, FileName = $"sepa_{eid}.pdf" };
            }

            line.Sepa = sepa;
            return Api.Json(new OrderResult { Message = activate ? "SEPA trajni nalog je oddan." : "SEPA trajni nalog je preklican.", TransactionId = api.State.NextId().ToString() });
        }

        /// <summary>
        /// A Slovenian IBAN (SI56 and 15 digits) with a valid check sum; its BIC comes from the bank
        /// code.
        /// </summary>
        private static string CheckIban(ApiState state, string text, out string bic)
        {
            string iban = (text ?? string.Empty).Replace(" ", string.Empty).ToUpperInvariant();
            bool valid = iban.Length == 19 && iban.StartsWith("SI") && iban.Skip(2).All(char.IsDigit)
                && BigInteger.Parse(string.Concat((iban.Substring(4) + iban.Substring(0, 4)).Select(ch => char.IsLetter(ch) ? (ch - 'A' + 10).ToString() : ch.ToString()))) % 97 == 1;
            if (!valid)
            {
                throw Api.Bad("WrongIbanFormat", "IBAN ni pravilen.");
            }

            bic = state.Banks.GetValueOrDefault(iban.Substring(4, 2)) ?? throw Api.Bad("WrongIbanFormat", "The bank of this IBAN is not known.");
            return iban;
        }

        private static PaymentOrderResponse NewOrder(Api api, HttpContext c, PaymentOrder order)
        {
            order.TransactionId = api.State.NextId().ToString();
            order.Created = DateTime.Now;
            api.State.Orders[order.TransactionId] = order;
            string url = $"{c.Request.Scheme}://{c.Request.Host}/api/PaymentOrders/Pay/{order.TransactionId}";
            api.Log.LogInformation("Payment order {TransactionId} of {Amount} EUR: pay at {Url}", order.TransactionId, order.Amount, url);
            return new PaymentOrderResponse { TransactionId = order.TransactionId, RedirectUrl = url, Message = "Plačilni nalog je ustvarjen." };
        }

        private static void Complete(Api api, PaymentOrder order)
        {
            if (order.BillId != null)
            {
                LineRecord line = api.State.FindLine(order.Service);
                BillRecord bill = line.Bills.First(b => b.Id == order.BillId);
                bill.Paid = true;
            }
            else
            {
                LineRecord recipient = api.State.FindLine(order.RecipientPhoneNumber);
                recipient.Balance += order.Amount;
                recipient.TopUps.Add(new TopUp { RechargingDate = DateTime.Now, Amount = new TotalAmount { Currency = "EUR", Value = order.Amount }, Description = "Elektronsko polnjenje s kartico" });
            }

            api.Log.LogInformation("Payment order {TransactionId} processed.", order.TransactionId);
        }

        private static LineRecord CheckCardTopUp(ApiState state, TopUpPaymentOrderRequest r)
        {
            LineRecord recipient = state.FindLine(r.RecipientPhoneNumber);
            if (recipient == null || recipient.Status != "ACTIVE")
            {
                throw Api.Bad(TopUpTransferRequest.PhoneNumberNotActive, TopUpTransferRequest.PhoneNumberNotActiveDescription);
            }

            if (recipient.PackageType != PricePlanType.Prepaid)
            {
                throw Api.Bad(TopUpTransferRequest.PhoneNumberNotPrepaid, TopUpTransferRequest.PhoneNumberNotPrepaidDescription);
            }

            if (r.Amount < 5 || r.Amount > 100)
            {
                AccountRoutes.ThrowIfInvalid(new List<ValidationError> { Api.Field("Amount", r.Amount < 5 ? TopUpTransferRequest.GreaterThanOrEqual : TopUpTransferRequest.LessThanOrEqual, "The amount is 5 to 100 EUR.") });
            }

            return recipient;
        }

        private static LineRecord CheckTransfer(ApiState state, LineRecord sender, TopUpTransferRequest r)
        {
            if (r.Amount < 1 || r.Amount > 40 || r.Amount != Math.Floor(r.Amount))
            {
                AccountRoutes.ThrowIfInvalid(new List<ValidationError> { Api.Field("Amount", r.Amount < 1 ? TopUpTransferRequest.GreaterThanOrEqual : TopUpTransferRequest.LessThanOrEqual, "prosim, vnesi celoštevilčno vrednost med 1 in 40.") });
            }

            LineRecord recipient = state.FindLine(r.RecipientPhoneNumber);
            if (recipient == sender)
            {
                throw Api.Bad(TopUpTransferRequest.RecipientAndInitiatorMustNotBeSame, TopUpTransferRequest.InitAndTargetNumberAreSameDescription);
            }

            if (recipient == null || recipient.Status != "ACTIVE")
            {
                throw Api.Bad(TopUpTransferRequest.PhoneNumberNotActive, TopUpTransferRequest.PhoneNumberNotActiveDescription);
            }

            if (recipient.PackageType != PricePlanType.Prepaid)
            {
                throw Api.Bad(TopUpTransferRequest.PhoneNumberNotPrepaid, TopUpTransferRequest.PhoneNumberNotPrepaidDescription);
            }

            if (sender.PackageType != PricePlanType.Prepaid || sender.Balance < r.Amount)
            {
                throw Api.Bad(TopUpTransferRequest.NotEnoughDebit, TopUpTransferRequest.NotEnoughDebitDescription);
            }

            return recipient;
        }
    }
}
