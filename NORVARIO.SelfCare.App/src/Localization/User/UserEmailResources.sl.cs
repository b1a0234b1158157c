/*
 * Holds the Slovenian labels for the e-mail addresses of the subscriber, the user and invoices,
 * including a combined label used when one address serves both. SetActiveCulture selects the
 * culture, and the properties read their keys from the nested dictionary for it.
 */
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Localization.User
{
    public class UserEmailResources
    {
        private static string _selectedCulture = "sl";

        private static readonly string[] SupportedCultures = new string[]
        {
            "sl"
        };

        /// <summary>
        /// Four keys, each read by exactly one property below. A key missing here would throw
        /// KeyNotFoundException on read.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
        {
            ["sl"] = new Dictionary<string, string>()
            {
                ["SubscriberAndBillEmail"] = "e-naslov naročnika in za prejemanje računov:",
                ["UserEmail"] = "e-naslov uporabnika:",
                ["InvoiceEmail"] = "e-naslov (tudi za e-račun):",
                ["SubscriberEmail"] = "e-naslov naročnika:",
            }
        };

        public static void SetActiveCulture(string culture)
        {
            if (string.IsNullOrWhiteSpace(culture)) { throw new System.ArgumentNullException(nameof(culture)); }
            if (!System.Linq.Enumerable.Any(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase))) { throw new System.ArgumentException("Unsupported culture (" + culture + ")", nameof(culture)); }
            _selectedCulture = System.Linq.Enumerable.First(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Covers the subscriber and billing e-mail together, unlike SubscriberEmail and
        /// InvoiceEmail, which label them separately.
        /// </summary>
        public static string SubscriberAndBillEmail => Entries[_selectedCulture]["SubscriberAndBillEmail"];

        public static string UserEmail => Entries[_selectedCulture]["UserEmail"];

        public static string InvoiceEmail => Entries[_selectedCulture]["InvoiceEmail"];

        public static string SubscriberEmail => Entries[_selectedCulture]["SubscriberEmail"];

    }
}
