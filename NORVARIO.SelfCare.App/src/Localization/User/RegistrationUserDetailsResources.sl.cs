/*
 * Provides the Slovenian button, placeholder and option texts for the user details form in
 * registration. SetActiveCulture checks and stores a culture in a static field shared by all
 * readers. Each property then reads its key from Entries for that culture.
 */
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Localization.User
{
    public class RegistrationUserDetailsResources
    {
        private static string _selectedCulture = "sl";

        private static readonly string[] SupportedCultures = new string[]
        {
            "sl"
        };

        /// <summary>
        /// Keys are listed alphabetically, but lookups go by key, so new entries can go anywhere as
        /// long as each key matches its property.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
        {
            ["sl"] = new Dictionary<string, string>()
            {
                ["ButtonCreateProfile"] = "končaj",
                ["EmailPlaceholder"] = "e-mail",
                ["FirstnamePlaceholder"] = "ime",
                ["LabelGender"] = "spol",
                ["LastnamePlaceholder"] = "priimek",
                ["Password2Placeholder"] = "potrditev gesla",
                ["PasswordPlaceholder"] = "geslo",
                ["RadioOptionFemale"] = "ženski",
                ["RadioOptionMale"] = "moški",
                ["UsernamePlaceholder"] = "uporabniško ime",
            }
        };

        /// <summary>
        /// Throws ArgumentNullException for null or blank input and ArgumentException for a culture
        /// not in SupportedCultures. _selectedCulture stays unchanged in both cases.
        /// </summary>
        public static void SetActiveCulture(string culture)
        {
            if (string.IsNullOrWhiteSpace(culture)) { throw new System.ArgumentNullException(nameof(culture)); }
            if (!System.Linq.Enumerable.Any(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase))) { throw new System.ArgumentException("Unsupported culture (" + culture + ")", nameof(culture)); }
            _selectedCulture = System.Linq.Enumerable.First(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase));
        }

        public static string ButtonCreateProfile => Entries[_selectedCulture]["ButtonCreateProfile"];

        public static string EmailPlaceholder => Entries[_selectedCulture]["EmailPlaceholder"];

        public static string FirstnamePlaceholder => Entries[_selectedCulture]["FirstnamePlaceholder"];

        public static string LabelGender => Entries[_selectedCulture]["LabelGender"];

        public static string LastnamePlaceholder => Entries[_selectedCulture]["LastnamePlaceholder"];

        /// <summary>
        /// Password2Placeholder and PasswordPlaceholder are separate keys, so each placeholder can
        /// be edited without affecting the other.
        /// </summary>
        public static string Password2Placeholder => Entries[_selectedCulture]["Password2Placeholder"];

        public static string PasswordPlaceholder => Entries[_selectedCulture]["PasswordPlaceholder"];

        /// <summary>
        /// The two radio option texts are read independently. The form decides which option is
        /// which.
        /// </summary>
        public static string RadioOptionFemale => Entries[_selectedCulture]["RadioOptionFemale"];

        public static string RadioOptionMale => Entries[_selectedCulture]["RadioOptionMale"];

        public static string UsernamePlaceholder => Entries[_selectedCulture]["UsernamePlaceholder"];

    }
}
