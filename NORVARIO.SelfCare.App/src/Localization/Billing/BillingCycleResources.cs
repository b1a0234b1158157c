using System;
using System.Linq;
using System.Collections.Generic;

/// WARNING: This is a generated file. If you manually change the contents it might be lost!
namespace NORVARIO.SelfCare.App.Localization.Billing
{
    /// <summary>
    /// Texts for the billing-cycle selection page and its confirm dialog.
    /// </summary>
    public class BillingCycleResources
    {
        /// <summary>
        /// Must be a key of Entries, or property reads throw KeyNotFoundException.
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
                // An unsupported culture is rejected and the previous one is kept.
                throw new ArgumentException($"Unsupported culture ({culture})", nameof(culture));
            }
            
            // Stored in its supported spelling, then used directly as the Entries key.
            _selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)); 
        }
        /// <summary>
        /// obračunsko obdobje
        /// </summary>
        public static string PageTitle => Entries[_selectedCulture][nameof(PageTitle)];
        /// <summary>
        /// ali si prepričan, da želiš spremeniti obračunsko obdobje?
        /// </summary>
        public static string BillingCycleChangeDialog => Entries[_selectedCulture][nameof(BillingCycleChangeDialog)];
        /// <summary>
        /// sprememba obračunskega obdobja stane {0} z DDV.
        /// </summary>
        public static string BillingCycleFeeMessage => Entries[_selectedCulture][nameof(BillingCycleFeeMessage)];
        /// <summary>
        /// BillingCycleFeeMessage expects the fee as {0}, already formatted with its currency,
        /// because the text adds none. For example, the argument "5,00 €" gives "sprememba
        /// obračunskega obdobja stane 5,00 € z DDV."
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "sl", new Dictionary<string, string>
                {
                    { nameof(PageTitle), @"obračunsko obdobje" },
                    { nameof(BillingCycleChangeDialog), @"ali si prepričan, da želiš spremeniti obračunsko obdobje?" },
                    { nameof(BillingCycleFeeMessage), @"sprememba obračunskega obdobja stane {0} z DDV." },
                }
            },
        };
    }
}
