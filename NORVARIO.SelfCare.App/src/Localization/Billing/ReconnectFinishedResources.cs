/*
 * Returns one reconnect success message by looking up Entries with the stored culture and the
 * message key. SetActiveCulture rejects blank or unlisted culture names, leaving the stored value
 * unchanged, and otherwise stores the matching SupportedCultures entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVARIO.SelfCare.App.Localization.Billing{
    /// <summary>
    /// Holds the single message of this group. Its culture is static and set apart from
    /// InvoicesResources, which holds the rest of the reconnect wording.
    /// </summary>
    public class ReconnectFinishedResources{
        private static string _selectedCulture = "sl";
        /// <summary>
        /// Every name listed here must also be a top-level key in Entries, or the getter throws
        /// KeyNotFoundException after a switch that succeeded.
        /// </summary>
        private static readonly string[] SupportedCultures = { "sl" };
        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>(){
{ "sl",
new Dictionary<string, string>(){
{
"ReconnectSuccessMessage", @"zahteva za spremembo je bila uspešno poslana. postopek bomo izpeljali v najkrajšem možnem času. ko bo zahteva uspešno zaključena, boš prejel sporočilo SMS." }
} }};public static void SetActiveCulture(string culture) {
        if (string.IsNullOrWhiteSpace(culture)) {
            throw new ArgumentNullException("culture");
        }

        if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase))) {
            throw new ArgumentException("Unsupported culture (" + culture + ")", "culture");
        }
        // Stores the list's own spelling, so input "SL" is saved as "sl" and then matches the
        // Entries key, whose lookup is case-sensitive.
        _selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
            }

        public static string ReconnectSuccessMessage {
            get { return Entries[_selectedCulture]["ReconnectSuccessMessage"]; }
        }
        public ReconnectFinishedResources() {
        }
    }}
