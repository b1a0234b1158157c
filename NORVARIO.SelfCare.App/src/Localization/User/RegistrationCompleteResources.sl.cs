/*
 * Supplies the Slovenian texts for the screen shown after registration: a welcome, a success line,
 * a note on using the new credentials, and a label for automatic login. SetActiveCulture picks the
 * culture from SupportedCultures. Each property reads its key from Entries for that culture.
 */
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Localization.User
{
    public class RegistrationCompleteResources
    {
        private static string _selectedCulture = "sl";

        private static readonly string[] SupportedCultures = new string[]
        {
            "sl"
        };

        /// <summary>
        /// The inner dictionary uses the same names as the properties. Adding a text means adding
        /// both an entry here and a matching property below.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
        {
            ["sl"] = new Dictionary<string, string>()
            {
                ["Welcome"] = "dobrodošli",
                ["SuccesfulRegistration"] = "uspešno si se registriral",
                ["LoginInfo"] = "ustvarjeno uporabniško ime in geslo lahko uporabiš za prijavo v druge lumo storitve.",
                ["AutomaticLogin"] = "avtomatska prijava v aplikacijo:",
            }
        };

        public static void SetActiveCulture(string culture)
        {
            if (string.IsNullOrWhiteSpace(culture)) { throw new System.ArgumentNullException(nameof(culture)); }
            if (!System.Linq.Enumerable.Any(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase))) { throw new System.ArgumentException("Unsupported culture (" + culture + ")", nameof(culture)); }
            _selectedCulture = System.Linq.Enumerable.First(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase));
        }

        public static string Welcome => Entries[_selectedCulture]["Welcome"];

        /// <summary>
        /// The property name and its key are spelled the same way. Renaming one without the other
        /// throws KeyNotFoundException on read.
        /// </summary>
        public static string SuccesfulRegistration => Entries[_selectedCulture]["SuccesfulRegistration"];

        public static string LoginInfo => Entries[_selectedCulture]["LoginInfo"];

        /// <summary>
        /// Ends with a colon because it labels a control that follows it.
        /// </summary>
        public static string AutomaticLogin => Entries[_selectedCulture]["AutomaticLogin"];

    }
}
