/*
 * Provides Slovenian texts for confirming that a subscription is switched back on: an alert, a
 * label for the list of settled invoices, a disclaimer and a button. SetActiveCulture picks the
 * culture from SupportedCultures. Each property then reads its key from Entries for that culture.
 */
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Localization.Payments
{
    public class ReconnectConfirmationResources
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
                ["ReconnectAlert"] = "ali si prepričan, da želiš ponovno vklopiti naročniško razmerje?",
                ["ReconnectInvoices"] = "zapadle obveznosti, ki si jih poravnal označi na seznamu:",
                ["ReconnectDisclaimer"] = "ponovni vklop naročniškega razmerja je mogoč samo v primeru vseh poravnanih zapadlih obveznosti. če si vklopil funkcijo potrditev plačila zapadlih računov, a teh nisi poravnal, bo funkcija za šest mesecev onemogočena.",
                ["TopUpReconnectConfirmationButton"] = "vklopi",
            }
        };

        public static void SetActiveCulture(string culture)
        {
            if (string.IsNullOrWhiteSpace(culture)) { throw new System.ArgumentNullException(nameof(culture)); }
            // Any rejects unknown cultures first, so the First call on the next line always finds
            // a match and never throws InvalidOperationException.
            if (!System.Linq.Enumerable.Any(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase))) { throw new System.ArgumentException("Unsupported culture (" + culture + ")", nameof(culture)); }
            _selectedCulture = System.Linq.Enumerable.First(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Looks the text up on every read rather than caching it, so a later SetActiveCulture call
        /// takes effect at once.
        /// </summary>
        public static string ReconnectAlert => Entries[_selectedCulture]["ReconnectAlert"];

        public static string ReconnectInvoices => Entries[_selectedCulture]["ReconnectInvoices"];

        public static string ReconnectDisclaimer => Entries[_selectedCulture]["ReconnectDisclaimer"];

        public static string TopUpReconnectConfirmationButton => Entries[_selectedCulture]["TopUpReconnectConfirmationButton"];

    }
}
