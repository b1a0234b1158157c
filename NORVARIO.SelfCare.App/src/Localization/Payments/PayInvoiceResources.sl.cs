/*
 * Holds the Slovenian title for paying a top-up. It uses the same culture-to-key-to-text table,
 * shared _selectedCulture field and SetActiveCulture check as the other resource classes. Each
 * read looks the text up for the current culture.
 */
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Localization.Payments
{
    public class PayInvoiceResources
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
                ["PayTopUpTitle"] = "plačilo storitve",
            }
        };

        public static void SetActiveCulture(string culture)
        {
            // A whitespace-only culture such as " " also ends here, so callers get
            // ArgumentNullException for it, not ArgumentException.
            if (string.IsNullOrWhiteSpace(culture)) { throw new System.ArgumentNullException(nameof(culture)); }
            if (!System.Linq.Enumerable.Any(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase))) { throw new System.ArgumentException("Unsupported culture (" + culture + ")", nameof(culture)); }
            _selectedCulture = System.Linq.Enumerable.First(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase));
        }

        public static string PayTopUpTitle => Entries[_selectedCulture]["PayTopUpTitle"];

    }
}
