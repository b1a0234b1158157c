/*
 * Supplies option-screen texts, some of them format templates, from a static table keyed by
 * culture and then by resource name. The active culture is a process-wide field that
 * SetActiveCulture validates against SupportedCultures. Every getter uses that field as the outer
 * lookup key, so a switch applies to all later reads from this class only.
 */
namespace NORVARIO.SelfCare.App.Localization.Options
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class OptionResources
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
                    { "BroadbandContractSpeed", "pogodbeno hitrost širokopasovnega priključka lahko preveriš na povezavi" },
                    { "InternetSpeedOptionsDisabled", "spremembo hitrosti fiksnega interneta lahko urediš s klicem na 012 345 678." },
                    { "InfoBoxTitleText", "Trenutno imaš zakupljen paket {0}, ki vključuje {1}." },
                    { "InfoBoxDetailTextPostfix", ". programsko shemo lahko spremeniš samo skupaj z zamenjavo velikosti paketa." },
                    { "InfoBoxDetailTextPrefix", "trenutno imaš {0} programsko shemo, ki vključuje" },
                    { "ChangePackage", "zamenjaj paket" },
                    { "OptionsTitleLabel", "opcije" },
                    { "NoOptionsAvailableLabel", "na voljo ni nobene opcije!" },
                    { "ExpiryDateLabel", "veljavna še do" },
                    { "HboCodeLabel", "tvoja up. koda:" },
                    { "HboPromotionDescription", "Opcija HBO Premium omogoča ogled vsebin tudi na mobilni aplikaciji HBO GO. Za uporabo jo morate najprej vklopiti med programskimi sklopi.\n\nOb pričetku uporabe mobilne aplikacije HBO GO boste morali vpisati vašo unikatno uporabniško kodo." }
                }
            },
        };

        /// <summary>
        /// Null, empty or whitespace input throws ArgumentNullException and unlisted cultures throw
        /// ArgumentException, leaving the current culture unchanged; only "sl", in any casing, is
        /// accepted.
        /// </summary>
        public static void SetActiveCulture(string culture)
        {
            if (string.IsNullOrWhiteSpace(culture))
                throw new ArgumentNullException(nameof(culture));

            // This check ignores case; the listed spelling is stored, as it is later used as an
            // exact Entries key.
            if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException($"Unsupported culture ({culture})", nameof(culture));

            _selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
        }

        public static string BroadbandContractSpeed { get { return Entries[_selectedCulture]["BroadbandContractSpeed"]; } }
        public static string InternetSpeedOptionsDisabled { get { return Entries[_selectedCulture]["InternetSpeedOptionsDisabled"]; } }
        /// <summary>
        /// Returns the raw template with placeholders {0} and {1}; the getter does no formatting.
        /// Passing it to string.Format with fewer than two arguments throws FormatException.
        /// </summary>
        public static string InfoBoxTitleText { get { return Entries[_selectedCulture]["InfoBoxTitleText"]; } }
        /// <summary>
        /// The value begins with ". " rather than a word, so it reads correctly only after other
        /// text; keep that leading punctuation if the wording changes.
        /// </summary>
        public static string InfoBoxDetailTextPostfix { get { return Entries[_selectedCulture]["InfoBoxDetailTextPostfix"]; } }
        /// <summary>
        /// A template with a single {0} placeholder; unlike InfoBoxTitleText, it needs only one
        /// format argument.
        /// </summary>
        public static string InfoBoxDetailTextPrefix { get { return Entries[_selectedCulture]["InfoBoxDetailTextPrefix"]; } }
        public static string ChangePackage { get { return Entries[_selectedCulture]["ChangePackage"]; } }
        public static string OptionsTitleLabel { get { return Entries[_selectedCulture]["OptionsTitleLabel"]; } }
        public static string NoOptionsAvailableLabel { get { return Entries[_selectedCulture]["NoOptionsAvailableLabel"]; } }
        public static string ExpiryDateLabel { get { return Entries[_selectedCulture]["ExpiryDateLabel"]; } }
        public static string HboCodeLabel { get { return Entries[_selectedCulture]["HboCodeLabel"]; } }
        /// <summary>
        /// The stored text contains the escape \n\n, which becomes two newline characters, so it
        /// shows as two paragraphs wherever line breaks are honoured.
        /// </summary>
        public static string HboPromotionDescription { get { return Entries[_selectedCulture]["HboPromotionDescription"]; } }
    }
}
