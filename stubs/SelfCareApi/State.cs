// Stand-in for the operator's self-care web API (not available here): the service's state, kept in
// memory and seeded at start from seed.json (users, lines, catalogue, configuration).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Bravinor.A1.SelfCare.Model;
using Bravinor.A1.SelfCare.Model.Auth;
using Bravinor.A1.SelfCare.Model.BillSettings;
using Bravinor.A1.SelfCare.Model.Consents;
using Bravinor.A1.SelfCare.Model.Options;
using Bravinor.A1.SelfCare.Model.Packages;
using Bravinor.A1.SelfCare.Model.Phone;
using Bravinor.A1.SelfCare.Model.TopUps;
using Bravinor.A1.SelfCare.Model.Usage;
using Bravinor.A1.SelfCare.Model.UserAccount;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SelfCareApi
{
    /// <summary>
    /// The whole state: the seed's users, lines and catalogue, and the sessions, codes and orders
    /// made while the service runs.
    /// </summary>
    public class ApiState
    {
        private long _lastId = 1000;

        /// <summary>
        /// Lifetime of a full access token, in minutes.
        /// </summary>
        public int TokenMinutes { get; set; } = 30;

        /// <summary>
        /// Users of the self-care portal.
        /// </summary>
        public List<UserRecord> Users { get; set; } = new List<UserRecord>();

        /// <summary>
        /// Subscriber lines (mobile, prepaid, fixed line, TV).
        /// </summary>
        public List<LineRecord> Lines { get; set; } = new List<LineRecord>();

        /// <summary>
        /// Postpaid mobile packages.
        /// </summary>
        public List<PackagePostpaidModel> PostpaidPlans { get; set; } = new List<PackagePostpaidModel>();

        /// <summary>
        /// Prepaid tariffs.
        /// </summary>
        public List<PackagePrepaidModel> PrepaidTariffs { get; set; } = new List<PackagePrepaidModel>();

        /// <summary>
        /// Fixed-line (internet, telephony, TV) packages.
        /// </summary>
        public List<PackagePostpaidLineUsernameModel> FixedPlans { get; set; } = new List<PackagePostpaidLineUsernameModel>();

        /// <summary>
        /// Package groups shown by the package list, in the model's shape.
        /// </summary>
        public JArray PostpaidPlansConfiguration { get; set; } = new JArray();

        /// <summary>
        /// What each package or option includes per usage counter key (Data in MB, Calls in
        /// minutes, Sms in messages).
        /// </summary>
        public Dictionary<string, Dictionary<string, double>> Allowances { get; set; } = new Dictionary<string, Dictionary<string, double>>();

        /// <summary>
        /// Usage counters: key → description and unit.
        /// </summary>
        public List<CounterInfo> Counters { get; set; } = new List<CounterInfo>();

        /// <summary>
        /// Options by route group (e.g. "Mobile/Data", "TV/VOD").
        /// </summary>
        public Dictionary<string, List<OptionModel>> Options { get; set; } = new Dictionary<string, List<OptionModel>>();

        /// <summary>
        /// Device catalogue.
        /// </summary>
        public List<PhoneSettingsDataModel> Devices { get; set; } = new List<PhoneSettingsDataModel>();

        /// <summary>
        /// The app configuration, in the model's shape.
        /// </summary>
        public JObject AppConfiguration { get; set; } = new JObject();

        /// <summary>
        /// The consent form every user starts from.
        /// </summary>
        public ConsentList Consents { get; set; }

        /// <summary>
        /// The quick consent form every user starts from.
        /// </summary>
        public QuickConsent QuickConsent { get; set; }

        /// <summary>
        /// Bill types: id → name.
        /// </summary>
        public Dictionary<string, string> BillTypes { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Billing cycles offered.
        /// </summary>
        public List<BillingCycleData> BillingCycles { get; set; } = new List<BillingCycleData>();

        /// <summary>
        /// Combined-offer members by line service type.
        /// </summary>
        public JArray CombineAndSave { get; set; } = new JArray();

        /// <summary>
        /// BIC of each bank by its two-digit code in the IBAN.
        /// </summary>
        public Dictionary<string, string> Banks { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// The operator as the creditor of direct debits (the Issuer fields a line without a direct debit is offered).
        /// </summary>
        public SepaSettings SepaCreditor { get; set; }

        /// <summary>
        /// Street names offered by the address autocomplete, with post code and city.
        /// </summary>
        public List<string> Streets { get; set; } = new List<string>();

        /// <summary>
        /// The survey the survey service hands out, in its own JSON shape.
        /// </summary>
        public JObject Survey { get; set; } = new JObject();

        /// <summary>
        /// Open sessions by id.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, Session> Sessions { get; } = new Dictionary<string, Session>();

        /// <summary>
        /// One-time codes by verification id.
        /// </summary>
        [JsonIgnore]
        public Dictionary<long, Verification> Verifications { get; } = new Dictionary<long, Verification>();

        /// <summary>
        /// Card payment orders by transaction id.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, PaymentOrder> Orders { get; } = new Dictionary<string, PaymentOrder>();

        /// <summary>
        /// Survey answers and metadata received, by survey hash.
        /// </summary>
        [JsonIgnore]
        public Dictionary<string, SurveyRecord> Surveys { get; } = new Dictionary<string, SurveyRecord>();

        /// <summary>
        /// Reads the seed file.
        /// </summary>
        public static ApiState Load(string path)
        {
            return JsonConvert.DeserializeObject<ApiState>(File.ReadAllText(path));
        }

        /// <summary>
        /// A new id for codes, orders and records.
        /// </summary>
        public long NextId()
        {
            return ++_lastId;
        }

        /// <summary>
        /// The line with this service number (spaces and a leading 386 are ignored), TV service or
        /// line username, or null.
        /// </summary>
        public LineRecord FindLine(string service)
        {
            string wanted = Normalize(service);
            return Lines.FirstOrDefault(l => Normalize(l.Service) == wanted || (l.TvService != null && l.TvService == service)
                || (l.LineUsername != null && string.Equals(l.LineUsername, service, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// The user with this username (any case), or null.
        /// </summary>
        public UserRecord FindUser(string username)
        {
            return Users.FirstOrDefault(u => string.Equals(u.Username, username?.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The user that holds a line, or null.
        /// </summary>
        public UserRecord Holder(LineRecord line)
        {
            return Users.FirstOrDefault(u => u.Lines.Contains(line.Service));
        }

        /// <summary>
        /// A phone number without spaces, with 386 turned into a leading 0.
        /// </summary>
        public static string Normalize(string number)
        {
            string n = (number ?? string.Empty).Replace(" ", string.Empty).Replace("+", string.Empty);
            return n.StartsWith("386") && n.Length == 11 ? "0" + n.Substring(3) : n;
        }

        /// <summary>
        /// What a line's package and active options include for a counter key.
        /// </summary>
        public double Allowance(LineRecord line, string key)
        {
            return new[] { line.PackageId }.Concat(line.Options)
                .Where(id => id != null && Allowances.ContainsKey(id) && Allowances[id].ContainsKey(key))
                .Sum(id => Allowances[id][key]);
        }

        /// <summary>
        /// The option with this id in a route group, or null.
        /// </summary>
        public OptionModel FindOption(string group, string id)
        {
            return Options.TryGetValue(group, out List<OptionModel> list) ? list.FirstOrDefault(o => o.Id == id) : null;
        }
    }

    /// <summary>
    /// A user of the portal.
    /// </summary>
    public class UserRecord
    {
        /// <summary>
        /// Sign-in name.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Current password.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// First name.
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// Last name.
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Gender: M or F.
        /// </summary>
        public string Gender { get; set; }

        /// <summary>
        /// Login e-mail address.
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// Whether the e-mail address is confirmed.
        /// </summary>
        public bool EmailVerified { get; set; }

        /// <summary>
        /// Place of birth.
        /// </summary>
        public string PlaceOfBirth { get; set; }

        /// <summary>
        /// Street and number.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Post code.
        /// </summary>
        public string PostalCode { get; set; }

        /// <summary>
        /// Post town.
        /// </summary>
        public string PostalAddress { get; set; }

        /// <summary>
        /// Tax number.
        /// </summary>
        public string TaxNumber { get; set; }

        /// <summary>
        /// Number that receives the SMS codes.
        /// </summary>
        public string ContactMsisdn { get; set; }

        /// <summary>
        /// Sign-in needs an SMS code as a second step.
        /// </summary>
        public bool SmsLogin { get; set; }

        /// <summary>
        /// Why the user must change the password at the next sign-in (e.g. WeakPassword), or null.
        /// </summary>
        public string PasswordChangeReason { get; set; }

        /// <summary>
        /// Whether the user may take part in the in-app prize contest.
        /// </summary>
        public bool PrizeContest { get; set; }

        /// <summary>
        /// Roles of the user (e.g. User_Owner).
        /// </summary>
        public List<string> Roles { get; set; } = new List<string>();

        /// <summary>
        /// Services of the user's lines; the first is the line a sign-in selects.
        /// </summary>
        public List<string> Lines { get; set; } = new List<string>();

        /// <summary>
        /// Customer settings by key (reminder dates and the like), as last written.
        /// </summary>
        public Dictionary<string, JObject> Settings { get; set; } = new Dictionary<string, JObject>();

        /// <summary>
        /// The user's consent form, once saved.
        /// </summary>
        public ConsentList Consents { get; set; }

        /// <summary>
        /// Ids of the quick consent boxes the user ticked, once saved.
        /// </summary>
        public List<string> QuickConsents { get; set; }

        /// <summary>
        /// The device push token and whether push notifications are off, as last mapped.
        /// </summary>
        public Bravinor.A1.SelfCare.Model.AdvertismentCampaigns.SetPushNotificationMappingRequest PushNotificationMapping { get; set; }

        /// <summary>
        /// Ids of the campaigns whose push notification the user tapped.
        /// </summary>
        public List<long> ClickedCampaigns { get; set; } = new List<long>();
    }

    /// <summary>
    /// A subscriber line with what the service knows about it.
    /// </summary>
    public class LineRecord
    {
        /// <summary>
        /// Service number.
        /// </summary>
        public string Service { get; set; }

        /// <summary>
        /// Kind of service.
        /// </summary>
        public SubscriberServiceType ServiceType { get; set; }

        /// <summary>
        /// Billing account number.
        /// </summary>
        public string Ban { get; set; }

        /// <summary>
        /// Billing entity number.
        /// </summary>
        public string Ben { get; set; }

        /// <summary>
        /// Kind of billing entity.
        /// </summary>
        public string BenType { get; set; }

        /// <summary>
        /// Line status (ACTIVE, SUSPENDED).
        /// </summary>
        public string Status { get; set; } = "ACTIVE";

        /// <summary>
        /// Role of the user on the line (User_Owner, User_Limited).
        /// </summary>
        public string Role { get; set; } = "User_Owner";

        /// <summary>
        /// Name the user gave the line.
        /// </summary>
        public string FriendlyName { get; set; }

        /// <summary>
        /// Kind of customer.
        /// </summary>
        public UserType UserType { get; set; }

        /// <summary>
        /// Kind of customer as the profile names it (zasebni, poslovni).
        /// </summary>
        public string RoleType { get; set; }

        /// <summary>
        /// Kind of price plan (postpaid, prepaid).
        /// </summary>
        public PricePlanType PackageType { get; set; }

        /// <summary>
        /// Price plan group.
        /// </summary>
        public string PricePlanGroup { get; set; }

        /// <summary>
        /// Holder of the contract (first name, last name, gender as IF or IM, street, post code, city).
        /// </summary>
        public Dictionary<string, string> Holder { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// The TV service of a fixed line, if any.
        /// </summary>
        public string TvService { get; set; }

        /// <summary>
        /// Id of the active package or tariff.
        /// </summary>
        public string PackageId { get; set; }

        /// <summary>
        /// Ids of the active options.
        /// </summary>
        public List<string> Options { get; set; } = new List<string>();

        /// <summary>
        /// End of the device binding, if any.
        /// </summary>
        public DateTime? BindingExpiration { get; set; }

        /// <summary>
        /// Number of the SIM card.
        /// </summary>
        public string SimNumber { get; set; }

        /// <summary>
        /// PUK code the registration by PUK checks.
        /// </summary>
        public string Puk { get; set; }

        /// <summary>
        /// Line username and password from the welcome letter of a fixed line.
        /// </summary>
        public string LineUsername { get; set; }

        /// <summary>
        /// Password from the welcome letter.
        /// </summary>
        public string LinePassword { get; set; }

        /// <summary>
        /// Prepaid account balance, in EUR.
        /// </summary>
        public double Balance { get; set; }

        /// <summary>
        /// End of the prepaid account's validity.
        /// </summary>
        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// Start of the prepaid account.
        /// </summary>
        public DateTime? ActivationDate { get; set; }

        /// <summary>
        /// Day of the month the billing cycle starts.
        /// </summary>
        public int CycleDay { get; set; } = 1;

        /// <summary>
        /// Spent in the current billing cycle by counter key.
        /// </summary>
        public Dictionary<string, double> Spent { get; set; } = new Dictionary<string, double>();

        /// <summary>
        /// Notes shown under a usage counter, by counter key.
        /// </summary>
        public Dictionary<string, string> Disclaimers { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Charges of the current cycle beyond the package and options, in EUR.
        /// </summary>
        public double ExtraAmount { get; set; }

        /// <summary>
        /// Usage of past months.
        /// </summary>
        public List<UsageCounter> History { get; set; } = new List<UsageCounter>();

        /// <summary>
        /// Purchases charged to the phone bill.
        /// </summary>
        public List<Payment> MobilePayments { get; set; } = new List<Payment>();

        /// <summary>
        /// Monthly limit of mobile payments, in EUR.
        /// </summary>
        public double MobilePaymentLimit { get; set; } = 50;

        /// <summary>
        /// Bills of the line.
        /// </summary>
        public List<BillRecord> Bills { get; set; } = new List<BillRecord>();

        /// <summary>
        /// The day the payment of an overdue bill was last deferred.
        /// </summary>
        public DateTime? PaymentDelayDate { get; set; }

        /// <summary>
        /// Top-ups of a prepaid line.
        /// </summary>
        public List<TopUp> TopUps { get; set; } = new List<TopUp>();

        /// <summary>
        /// Id of the registered device in the catalogue.
        /// </summary>
        public int DeviceId { get; set; }

        /// <summary>
        /// Id of the bill type.
        /// </summary>
        public string BillTypeId { get; set; }

        /// <summary>
        /// E-mail address that receives the e-bill.
        /// </summary>
        public string BillEmail { get; set; }

        /// <summary>
        /// SMS reminder of a new bill.
        /// </summary>
        public bool SmsReminder { get; set; }

        /// <summary>
        /// Number of the SMS reminders.
        /// </summary>
        public string SmsReminderPhoneNumber { get; set; }

        /// <summary>
        /// SMS reminder of the due date.
        /// </summary>
        public bool SmsDueDateReminder { get; set; }

        /// <summary>
        /// Whether bills come with an itemised specification.
        /// </summary>
        public bool Itemized { get; set; }

        /// <summary>
        /// Id of the billing cycle.
        /// </summary>
        public string BillingCycleId { get; set; }

        /// <summary>
        /// SEPA direct debit, once ordered.
        /// </summary>
        public SepaSettings Sepa { get; set; }

        /// <summary>
        /// Addresses, once read or changed.
        /// </summary>
        public AddressData Addresses { get; set; }

        /// <summary>
        /// Contact e-mail addresses, once read or changed.
        /// </summary>
        public EmailAddressesData Emails { get; set; }

        /// <summary>
        /// Whether the VPN protection is on.
        /// </summary>
        public bool VpnData { get; set; }

        /// <summary>
        /// Transaction ids of this line's top-ups, kept for their invoices.
        /// </summary>
        public List<string> TopUpTransactions { get; set; } = new List<string>();
    }

    /// <summary>
    /// A bill of a line.
    /// </summary>
    public class BillRecord
    {
        /// <summary>
        /// Bill number.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Date of issue.
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Due date.
        /// </summary>
        public DateTime DueDate { get; set; }

        /// <summary>
        /// Whether the bill is paid.
        /// </summary>
        public bool Paid { get; set; }

        /// <summary>
        /// The bill's total: the sum of its charge lines.
        /// </summary>
        [JsonIgnore]
        public double Amount => Math.Round(Items.Values.Sum(), 2);

        /// <summary>
        /// Charge lines: description → amount.
        /// </summary>
        public Dictionary<string, double> Items { get; set; } = new Dictionary<string, double>();
    }

    /// <summary>
    /// A usage counter key with its description and unit.
    /// </summary>
    public class CounterInfo
    {
        /// <summary>
        /// Counter key (data, calls, sms).
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Text shown for the counter.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Unit of the counter.
        /// </summary>
        public Unit Unit { get; set; }

        /// <summary>
        /// Name of the counter in the monthly usage analysis (DataVolume, CallsInsideObratra, NrOfSentSMS).
        /// </summary>
        public string AnalysisKey { get; set; }
    }

    /// <summary>
    /// A sign-in or registration session.
    /// </summary>
    public class Session
    {
        /// <summary>
        /// Scope of a signed-in user.
        /// </summary>
        public const string Full = "full";

        /// <summary>
        /// Scope of a user who still owes the SMS code of a two-factor sign-in.
        /// </summary>
        public const string Sms = "sms";

        /// <summary>
        /// Scope of a registration that verified its line.
        /// </summary>
        public const string Registration = "registration";

        /// <summary>
        /// Session id (the token's sid).
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Signed-in user; null for a registration.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Line the session selected or verified.
        /// </summary>
        public string Service { get; set; }

        /// <summary>
        /// What the session may do (full, sms, registration).
        /// </summary>
        public string Scope { get; set; }

        /// <summary>
        /// Refresh token of the session.
        /// </summary>
        public string RefreshToken { get; set; }
    }

    /// <summary>
    /// A one-time code sent by SMS or e-mail.
    /// </summary>
    public class Verification
    {
        /// <summary>
        /// Verification id.
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// The code sent.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Operation the code is for (sms login, registration, Sepa, ...).
        /// </summary>
        public string Operation { get; set; }

        /// <summary>
        /// Number or address the code went to.
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// User the code is for, if any.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Line the code is for, if any.
        /// </summary>
        public string Service { get; set; }

        /// <summary>
        /// Expiry of the code (UTC).
        /// </summary>
        public DateTime Expires { get; set; }

        /// <summary>
        /// Wrong tries so far.
        /// </summary>
        public int Tries { get; set; }

        /// <summary>
        /// Whether the code is used up.
        /// </summary>
        public bool Used { get; set; }
    }

    /// <summary>
    /// A card payment order (a bill or a top-up) waiting for or done with its payment.
    /// </summary>
    public class PaymentOrder
    {
        /// <summary>
        /// Transaction id.
        /// </summary>
        public string TransactionId { get; set; }

        /// <summary>
        /// Line of the payer.
        /// </summary>
        public string Service { get; set; }

        /// <summary>
        /// Bill paid, for a bill payment.
        /// </summary>
        public string BillId { get; set; }

        /// <summary>
        /// Number topped up, for a top-up.
        /// </summary>
        public string RecipientPhoneNumber { get; set; }

        /// <summary>
        /// Amount in EUR.
        /// </summary>
        public double Amount { get; set; }

        /// <summary>
        /// pending, processed or aborted.
        /// </summary>
        public string Status { get; set; } = "pending";

        /// <summary>
        /// When the order was made.
        /// </summary>
        public DateTime Created { get; set; }
    }

    /// <summary>
    /// A survey handed out to a customer and what came back.
    /// </summary>
    public class SurveyRecord
    {
        /// <summary>
        /// Survey hash.
        /// </summary>
        public string Hash { get; set; }

        /// <summary>
        /// Service the survey was given for.
        /// </summary>
        public string CustomerId { get; set; }

        /// <summary>
        /// active, opened, terminated or answered.
        /// </summary>
        public string Status { get; set; } = "active";

        /// <summary>
        /// Device metadata sent.
        /// </summary>
        public JToken Metadata { get; set; }

        /// <summary>
        /// Answers sent.
        /// </summary>
        public JToken Answers { get; set; }
    }
}
