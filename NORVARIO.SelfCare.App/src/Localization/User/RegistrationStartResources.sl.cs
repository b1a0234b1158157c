/*
 * Holds the Slovenian texts for the first registration step: a header, a confirm button, and two
 * radio options with longer detail paragraphs. The culture is chosen through SetActiveCulture and
 * kept in a static field. The properties read their keys from the nested dictionary for that
 * culture.
 */
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Localization.User
{
    public class RegistrationStartResources
    {
        private static string _selectedCulture = "sl";

        private static readonly string[] SupportedCultures = new string[]
        {
            "sl"
        };

        /// <summary>
        /// Each detail paragraph is one long entry. It has no format slots, so the text is shown
        /// exactly as written.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
        {
            ["sl"] = new Dictionary<string, string>()
            {
                ["ButtonConfirm"] = "potrdi",
                ["Header"] = "registrirati se želim kot:",
                ["RadioOptionFixed"] = "uporabnik fiksnih storitev",
                ["RadioOptionFixedDetails"] = "v tem koraku se lahko registrirate uporabniki fiksnih storitev lumo, ki ste razmerje sklenili po 20. 4. 2017. registriraš se z uporabniškim imenom in geslom za registracijo v moj lumo, ki si ga prejel v pismu dobrodošlice. v portalu moj lumo bosš imeli dostop do vseh podatkov, ki so vključeni v tvoj paket, na voljo pa ti je tudi mobilna aplikacija moj lumo.",
                ["RadioOptionMobile"] = "uporabnik mobilnih storitev",
                ["RadioOptionMobileDetails"] = "izbral si možnost registracije kot uporabnik mobilnih storitev. v tem koraku se lahko registriraš samo z mobilno številko in podatki v aplikaciji lumo bodo prikazani samo za mobilno številko.",
            }
        };

        public static void SetActiveCulture(string culture)
        {
            if (string.IsNullOrWhiteSpace(culture)) { throw new System.ArgumentNullException(nameof(culture)); }
            if (!System.Linq.Enumerable.Any(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase))) { throw new System.ArgumentException("Unsupported culture (" + culture + ")", nameof(culture)); }
            _selectedCulture = System.Linq.Enumerable.First(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Looked up on each read, so a culture change through SetActiveCulture applies to the next
        /// access.
        /// </summary>
        public static string ButtonConfirm => Entries[_selectedCulture]["ButtonConfirm"];

        public static string Header => Entries[_selectedCulture]["Header"];

        public static string RadioOptionFixed => Entries[_selectedCulture]["RadioOptionFixed"];

        /// <summary>
        /// Any edit to this text changes only the Slovenian entry. No other culture exists in
        /// SupportedCultures.
        /// </summary>
        public static string RadioOptionFixedDetails => Entries[_selectedCulture]["RadioOptionFixedDetails"];

        public static string RadioOptionMobile => Entries[_selectedCulture]["RadioOptionMobile"];

        /// <summary>
        /// Plain text with no slots, like the fixed option details.
        /// </summary>
        public static string RadioOptionMobileDetails => Entries[_selectedCulture]["RadioOptionMobileDetails"];

    }
}
