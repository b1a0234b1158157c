/*
 * Serves search-screen labels for the "sl" culture from a static two-level dictionary, keyed by
 * culture and then by resource name. SetActiveCulture validates a culture and stores it in a
 * process-wide field. Each getter indexes Entries by that field and by a key equal to its own
 * name.
 */
namespace NORVARIO.SelfCare.App.Localization.General
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class InAppSearchResources
    {
        private static string _selectedCulture = "sl";

        static readonly string[] SupportedCultures =
        {
            "sl"
        };

        static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "sl", new Dictionary<string, string>
                {
                    { "EmtpyViewLabel", "za pričetek iskanja med vsebinami in nastavitvami aplikacije vpiši iskalni niz." },
                    { "NoResultsLabel", "ni rezultatov za trenutno poizvedbo." },
                    { "AtLeast2CharsLabel", "uporabi vsaj 2 znaka." },
                    { "CancelSearchButtonLabel", "zapri" },
                }
            },
        };

        public static void SetActiveCulture(string culture)
        {
            // Null or whitespace input throws ArgumentNullException before the list is checked,
            // and the stored culture stays unchanged on either exception.
            if (string.IsNullOrWhiteSpace(culture))
                throw new ArgumentNullException(nameof(culture));

            // Matching here ignores case; the listed spelling is stored because it is later used
            // as an exact dictionary key.
            if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException($"Unsupported culture ({culture})", nameof(culture));

            _selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The key literal and the property name share the same spelling; renaming one without the
        /// other makes this getter throw KeyNotFoundException.
        /// </summary>
        public static string EmtpyViewLabel { get { return Entries[_selectedCulture]["EmtpyViewLabel"]; } }
        public static string NoResultsLabel { get { return Entries[_selectedCulture]["NoResultsLabel"]; } }
        /// <summary>
        /// Only the message text lives here; the two-character rule it states is not checked
        /// anywhere in this class.
        /// </summary>
        public static string AtLeast2CharsLabel { get { return Entries[_selectedCulture]["AtLeast2CharsLabel"]; } }
        public static string CancelSearchButtonLabel { get { return Entries[_selectedCulture]["CancelSearchButtonLabel"]; } }
    }
}
