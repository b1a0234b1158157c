/*
 * Holds one Slovenian button text for the payment status screen. It is read through the same
 * culture-keyed table that SetActiveCulture selects. The only supported culture is "sl", which is
 * also the starting value.
 */
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Localization.Payments
{
    public class PaymentStatusResources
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
                ["CreateBillButton"] = "ustvari račun",
            }
        };

        public static void SetActiveCulture(string culture)
        {
            if (string.IsNullOrWhiteSpace(culture)) { throw new System.ArgumentNullException(nameof(culture)); }
            if (!System.Linq.Enumerable.Any(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase))) { throw new System.ArgumentException("Unsupported culture (" + culture + ")", nameof(culture)); }
            _selectedCulture = System.Linq.Enumerable.First(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Reads this class's own table. CreateTopUpInvoiceResources holds a separate copy of the
        /// same key and text, so editing one leaves the other unchanged.
        /// </summary>
        public static string CreateBillButton => Entries[_selectedCulture]["CreateBillButton"];

    }
}
