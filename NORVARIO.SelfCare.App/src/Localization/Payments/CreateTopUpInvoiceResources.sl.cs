/*
 * Supplies Slovenian text for a top-up invoice form. A nested dictionary maps a culture to its
 * keys and texts, and each static property reads its key for the culture held in the static
 * _selectedCulture field. SetActiveCulture checks the requested culture against SupportedCultures
 * and stores it, so later property reads in the process return that culture's text. The field
 * starts as "sl", so properties work before any call.
 */
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Localization.Payments
{
    public class CreateTopUpInvoiceResources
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
                ["CustomerName"] = "ime in priimek:",
                ["CustomerStreet"] = "ulica:",
                ["CustomerCity"] = "poštna št. in pošta:",
                ["CustomerTaxable"] = "davčni zavezanec:",
                ["CustomerTaxId"] = "id za ddv:",
                ["CreateBillButton"] = "ustvari račun",
                ["ErrorInvalidTaxId"] = "neveljavna davčna številka",
                ["ErrorEmptyField"] = "polje '{0}' ne sme biti prazno",
            }
        };

        public static void SetActiveCulture(string culture)
        {
            if (string.IsNullOrWhiteSpace(culture)) { throw new System.ArgumentNullException(nameof(culture)); }
            if (!System.Linq.Enumerable.Any(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase))) { throw new System.ArgumentException("Unsupported culture (" + culture + ")", nameof(culture)); }
            // Stores the list's own spelling rather than the argument, so "SL" is saved as "sl".
            // Entries uses the default case-sensitive comparer, so saving "SL" would make every
            // property read throw KeyNotFoundException.
            _selectedCulture = System.Linq.Enumerable.First(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase));
        }

        public static string CustomerName => Entries[_selectedCulture]["CustomerName"];

        public static string CustomerStreet => Entries[_selectedCulture]["CustomerStreet"];

        public static string CustomerCity => Entries[_selectedCulture]["CustomerCity"];

        public static string CustomerTaxable => Entries[_selectedCulture]["CustomerTaxable"];

        public static string CustomerTaxId => Entries[_selectedCulture]["CustomerTaxId"];

        public static string CreateBillButton => Entries[_selectedCulture]["CreateBillButton"];

        public static string ErrorInvalidTaxId => Entries[_selectedCulture]["ErrorInvalidTaxId"];

        /// <summary>
        /// The text contains a {0} slot, so callers fill in the field label with string.Format
        /// before showing it.
        /// </summary>
        public static string ErrorEmptyField => Entries[_selectedCulture]["ErrorEmptyField"];

    }
}
