/*
 * Supplies the Slovenian labels for the subscriber, user and invoice addresses. SetActiveCulture
 * picks the culture, and each property reads its key from Entries for it.
 */
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Localization.User
{
    public class UserAddressesResources
    {
        private static string _selectedCulture = "sl";

        private static readonly string[] SupportedCultures = new string[]
        {
            "sl"
        };

        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
        {
            ["sl"] = new Dictionary<string, string>()
            {
                ["SubscriberAddress"] = "naslov naročnika:",
                ["UserAddress"] = "naslov uporabnika:",
                ["InvoiceAddress"] = "naslov za prejemanje računov:",
            }
        };

        public static void SetActiveCulture(string culture)
        {
            if (string.IsNullOrWhiteSpace(culture)) { throw new System.ArgumentNullException(nameof(culture)); }
            // Compares ignoring case, so "Sl" passes. The next line still stores "sl", which keeps
            // the case-sensitive Entries lookup working.
            if (!System.Linq.Enumerable.Any(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase))) { throw new System.ArgumentException("Unsupported culture (" + culture + ")", nameof(culture)); }
            _selectedCulture = System.Linq.Enumerable.First(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase));
        }

        public static string SubscriberAddress => Entries[_selectedCulture]["SubscriberAddress"];

        public static string UserAddress => Entries[_selectedCulture]["UserAddress"];

        /// <summary>
        /// Every label here ends with a colon, since each one sits in front of an address value.
        /// </summary>
        public static string InvoiceAddress => Entries[_selectedCulture]["InvoiceAddress"];

    }
}
