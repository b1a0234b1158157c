/*
 * Provides the Slovenian texts for the current-usage screen and its usage notification settings.
 * These cover billing period headings, usage categories, the three notification modes, input
 * prompts, and the success, error and validation messages. As in the other resource classes,
 * SetActiveCulture checks and stores a culture in a static field. Every property reads its key
 * from Entries for that culture on each access. The notification texts describe limits such as 1
 * to 23 hours and up to 5 hours, but none of them is checked here.
 */
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Localization.Usage
{
    public class UsageCurrentResources
    {
        /// <summary>
        /// Shared by every reader in the process, and it starts at "sl", so properties return text
        /// even if SetActiveCulture is never called.
        /// </summary>
        private static string _selectedCulture = "sl";

        private static readonly string[] SupportedCultures = new string[]
        {
            "sl"
        };

        /// <summary>
        /// Lookups go by key, so the order of entries here does not have to match the order of the
        /// properties below. The last few differ in order and still resolve correctly.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
        {
            ["sl"] = new Dictionary<string, string>()
            {
                ["Message_NoBillingPeriodData"] = "ni podatkov o obračunskem obdobju",
                ["BillingPeriod"] = "obračunsko obdobje",
                ["CurrentUsageAmount"] = "znesek trenutne porabe",
                ["Usage"] = "porabljeno",
                ["Calls"] = "klici",
                ["Data"] = "prenos podatkov",
                ["Messages"] = "sporočila",
                ["Units"] = "enote",
                ["CallsHome"] = "klici znotraj omrežja lumo",
                ["CallsOther"] = "klici v druga mobilna omrežja",
                ["CallsFixed"] = "klici v stacionarna omrežja",
                ["Service"] = "storitev",
                ["PeriodicalNotificationsError"] = "napaka pri pridobivanju nastavitev o periodičnem obveščanju. prosimo, poskusi kasneje.",
                ["PeriodicalNotificationsDescription"] = "nastavi časovni okvir samodejnega SMS obveščanja o vaši porabi:",
                ["PeriodicalNotificationsTypePeriodical"] = "periodično obveščanje",
                ["PeriodicalNotificationsTypeHourly"] = "obveščanje ob določenih urah",
                ["PeriodicalNotificationsTypeNone"] = "ne želim samodejnega obveščanja",
                ["PeriodicalNotificationsSmsFrequency"] = "vpiši kako pogosto bi želel prejemati SMS obvestila o porabi.",
                ["PeriodicalNotificationsAdditionalContent"] = "dodatno",
                ["PeriodicalNotificationsNocturnalMessages"] = "obvestila želim prejemati tudi v nočnih urah (od 21:00 do 7:00)",
                ["PeriodicalNotificationsPeriodicalValue"] = "vnesi število ur med posameznimi obvestili:",
                ["PeriodicalNotificationsHourlyDescription"] = "vpišeš lahko do 5 različnih ur, ob katerih bi želel prejemati samodejna SMS obvestila o porabi.",
                ["PeriodicalNotificationsHourlyDaysDescription"] = "izberite dni v tednu, v katerih bi želel prejemati SMS obvestila o porabi.",
                ["PeriodicalNotificationsSelectDays"] = "izberi dneve",
                ["PeriodicalNotificationsChangeSuccess"] = "sprememba obveščanja o porabi je bilo uspešno shranjena.",
                ["PeriodicalNotificationsChangeError"] = "prišlo je do napake pri spremembi obveščanja o porabi. prosimo, poskusi kasneje.",
                ["PeriodicalNotificationsHourlyPeriodInvalid"] = "prosimo, vnesi celoštevilčno vrednost med 1 in 23.",
                ["PeriodicalNotificationsHourlyPeriodDaysInvalid"] = "prosimo, izberi najmanj en dan v tednu.",
                ["PeriodicalNotificationsHourlyPeriodTooFew"] = "prosimo, vnesi najmanj eno vrednost.",
            }
        };

        public static void SetActiveCulture(string culture)
        {
            // String.IsNullOrWhiteSpace covers null, "" and "   ", and all three raise
            // ArgumentNullException.
            if (string.IsNullOrWhiteSpace(culture)) { throw new System.ArgumentNullException(nameof(culture)); }
            // The match ignores case, so "SL" and "sl" are both accepted. Anything else, such as
            // "en", throws ArgumentException with the culture in the message.
            if (!System.Linq.Enumerable.Any(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase))) { throw new System.ArgumentException("Unsupported culture (" + culture + ")", nameof(culture)); }
            // Saves the entry from SupportedCultures instead of the argument, so the
            // case-sensitive Entries lookup still finds "sl" when the caller passed "SL".
            _selectedCulture = System.Linq.Enumerable.First(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// A missing key or culture in Entries surfaces here as KeyNotFoundException when the
        /// property is read, not at startup.
        /// </summary>
        public static string Message_NoBillingPeriodData => Entries[_selectedCulture]["Message_NoBillingPeriodData"];

        public static string BillingPeriod => Entries[_selectedCulture]["BillingPeriod"];

        public static string CurrentUsageAmount => Entries[_selectedCulture]["CurrentUsageAmount"];

        public static string Usage => Entries[_selectedCulture]["Usage"];

        public static string Calls => Entries[_selectedCulture]["Calls"];

        public static string Data => Entries[_selectedCulture]["Data"];

        public static string Messages => Entries[_selectedCulture]["Messages"];

        public static string Units => Entries[_selectedCulture]["Units"];

        public static string CallsHome => Entries[_selectedCulture]["CallsHome"];

        public static string CallsOther => Entries[_selectedCulture]["CallsOther"];

        public static string CallsFixed => Entries[_selectedCulture]["CallsFixed"];

        public static string Service => Entries[_selectedCulture]["Service"];

        public static string PeriodicalNotificationsError => Entries[_selectedCulture]["PeriodicalNotificationsError"];

        public static string PeriodicalNotificationsDescription => Entries[_selectedCulture]["PeriodicalNotificationsDescription"];

        public static string PeriodicalNotificationsTypePeriodical => Entries[_selectedCulture]["PeriodicalNotificationsTypePeriodical"];

        public static string PeriodicalNotificationsTypeHourly => Entries[_selectedCulture]["PeriodicalNotificationsTypeHourly"];

        public static string PeriodicalNotificationsTypeNone => Entries[_selectedCulture]["PeriodicalNotificationsTypeNone"];

        public static string PeriodicalNotificationsSmsFrequency => Entries[_selectedCulture]["PeriodicalNotificationsSmsFrequency"];

        public static string PeriodicalNotificationsAdditionalContent => Entries[_selectedCulture]["PeriodicalNotificationsAdditionalContent"];

        /// <summary>
        /// The hours 21:00 and 7:00 are literal text, not format slots, so this string needs no
        /// string.Format.
        /// </summary>
        public static string PeriodicalNotificationsNocturnalMessages => Entries[_selectedCulture]["PeriodicalNotificationsNocturnalMessages"];

        /// <summary>
        /// Only prompts for the number of hours. The matching error text gives the range 1 to 23,
        /// and this class does not check it.
        /// </summary>
        public static string PeriodicalNotificationsPeriodicalValue => Entries[_selectedCulture]["PeriodicalNotificationsPeriodicalValue"];

        /// <summary>
        /// The count of 5 hours is written into the text, so changing the allowed count means
        /// editing this string by hand.
        /// </summary>
        public static string PeriodicalNotificationsHourlyDescription => Entries[_selectedCulture]["PeriodicalNotificationsHourlyDescription"];

        public static string PeriodicalNotificationsHourlyDaysDescription => Entries[_selectedCulture]["PeriodicalNotificationsHourlyDaysDescription"];

        public static string PeriodicalNotificationsSelectDays => Entries[_selectedCulture]["PeriodicalNotificationsSelectDays"];

        public static string PeriodicalNotificationsChangeError => Entries[_selectedCulture]["PeriodicalNotificationsChangeError"];

        public static string PeriodicalNotificationsChangeSuccess => Entries[_selectedCulture]["PeriodicalNotificationsChangeSuccess"];

        /// <summary>
        /// Asks for a whole number from 1 to 23. If the range changes, this text has to be edited
        /// to match.
        /// </summary>
        public static string PeriodicalNotificationsHourlyPeriodInvalid => Entries[_selectedCulture]["PeriodicalNotificationsHourlyPeriodInvalid"];

        /// <summary>
        /// Read when no hour value was given at all, as opposed to an invalid one.
        /// </summary>
        public static string PeriodicalNotificationsHourlyPeriodTooFew => Entries[_selectedCulture]["PeriodicalNotificationsHourlyPeriodTooFew"];

        /// <summary>
        /// Read when no weekday is selected. Its key comes after the other period errors in
        /// Entries, which has no effect because lookups go by key.
        /// </summary>
        public static string PeriodicalNotificationsHourlyPeriodDaysInvalid => Entries[_selectedCulture]["PeriodicalNotificationsHourlyPeriodDaysInvalid"];

    }
}
