/*
 * Provides the Slovenian message shown once a top-up transfer request has been sent. It uses the
 * shared pattern of a static culture field, a validating SetActiveCulture and a property that
 * reads the nested dictionary.
 */
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Localization.Payments
{
    public class TopUpFinishedResources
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
                ["TopUpTransferSuccess"] = "zahteva za prenos {0} EUR na številko {1} je bila uspešno poslana v izvedbo. postopek bomo izpeljali v najkrajšem možnem času. ko bo zahteva uspešno zaključena, boš prejel sporočilo SMS.",
            }
        };

        public static void SetActiveCulture(string culture)
        {
            if (string.IsNullOrWhiteSpace(culture)) { throw new System.ArgumentNullException(nameof(culture)); }
            if (!System.Linq.Enumerable.Any(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase))) { throw new System.ArgumentException("Unsupported culture (" + culture + ")", nameof(culture)); }
            _selectedCulture = System.Linq.Enumerable.First(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// {0} sits before EUR and {1} after the word for number. So
        /// string.Format(TopUpTransferSuccess, 10, number) shows the amount first and the phone
        /// number second. Passing fewer than two arguments throws FormatException.
        /// </summary>
        public static string TopUpTransferSuccess => Entries[_selectedCulture]["TopUpTransferSuccess"];

    }
}
