using System;
using System.Linq;
using System.Collections.Generic;

/// WARNING: This is a generated file. If you manually change the contents it might be lost!
namespace NORVARIO.SelfCare.App.Localization.Billing
{
    /// <summary>
    /// Holds only the title of the page shown after bill-type settings are saved.
    /// </summary>
    public class BillTypeSettingsFinishedResources
    {
        /// <summary>
        /// Must be a key of Entries, or reading PageTitle throws KeyNotFoundException.
        /// </summary>
        private static string _selectedCulture = "sl";
        private static readonly string[] SupportedCultures = new[] { "sl" };
        /// <summary>
        /// Set new culture language for this ressource.
        /// </summary>
        /// <param name="culture">culture language, which needs to be supported (SupportedCultures).</param>
        /// <exception cref="ArgumentException">If the culture passed isn't supported an exception will be thrown.</exception>
        public static void SetActiveCulture(string culture)
        {
            // Null, empty or whitespace input throws ArgumentNullException.
            if (string.IsNullOrWhiteSpace(culture))
                throw new ArgumentNullException(nameof(culture));
            
            // Check support
            if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)))
            {
                // An unsupported culture is rejected and the active one is kept.
                throw new ArgumentException($"Unsupported culture ({culture})", nameof(culture));
            }
            
            // Stored in its supported spelling and used as the Entries key.
            _selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)); 
        }
        /// <summary>
        /// vrsta računa - potrditev
        /// </summary>
        public static string PageTitle => Entries[_selectedCulture][nameof(PageTitle)];
        /// <summary>
        /// A single entry. Adding a property also needs a same-named key here.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "sl", new Dictionary<string, string>
                {
                    { nameof(PageTitle), @"vrsta računa - potrditev" },
                }
            },
        };
    }
}
