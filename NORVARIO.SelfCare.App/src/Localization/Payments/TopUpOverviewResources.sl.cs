/*
 * Holds the Slovenian section headings for the top-up overview. The culture is selected with
 * SetActiveCulture, and the three properties read their keys from the nested dictionary for it.
 */
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Localization.Payments
{
    public class TopUpOverviewResources
    {
        /// <summary>
        /// This field belongs to this class only. Setting the culture on another resource class
        /// leaves it unchanged, so each class needs its own SetActiveCulture call.
        /// </summary>
        private static string _selectedCulture = "sl";

        private static readonly string[] SupportedCultures = new string[]
        {
            "sl"
        };

        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
        {
            ["sl"] = new Dictionary<string, string>()
            {
                ["ServiceTopUp"] = "storitev polni",
                ["OnlineTopUp"] = "elektronsko polnjenje",
                ["TopUpsHistory"] = "zgodovina polnjenj",
            }
        };

        public static void SetActiveCulture(string culture)
        {
            if (string.IsNullOrWhiteSpace(culture)) { throw new System.ArgumentNullException(nameof(culture)); }
            if (!System.Linq.Enumerable.Any(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase))) { throw new System.ArgumentException("Unsupported culture (" + culture + ")", nameof(culture)); }
            _selectedCulture = System.Linq.Enumerable.First(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase));
        }

        public static string ServiceTopUp => Entries[_selectedCulture]["ServiceTopUp"];

        public static string OnlineTopUp => Entries[_selectedCulture]["OnlineTopUp"];

        public static string TopUpsHistory => Entries[_selectedCulture]["TopUpsHistory"];

    }
}
