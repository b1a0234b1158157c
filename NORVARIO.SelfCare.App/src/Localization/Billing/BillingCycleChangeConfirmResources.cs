using System;
using System.Linq;
using System.Collections.Generic;

/// WARNING: This is a generated file. If you manually change the contents it might be lost!
namespace NORVARIO.SelfCare.App.Localization.Billing
{
    /// <summary>
    /// Texts for the billing-cycle change confirmation. The error entries map to the distinct
    /// failure outcomes of the change request. Each one starts with the same lead-in sentence, so
    /// the outcomes read consistently.
    /// </summary>
    public class BillingCycleChangeConfirmResources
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
            // Null, empty or whitespace input throws ArgumentNullException, which derives from
            // ArgumentException.
            if (string.IsNullOrWhiteSpace(culture))
                throw new ArgumentNullException(nameof(culture));
            
            // Check support
            if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)))
            {
                // An unsupported culture is rejected and the active one is kept.
                throw new ArgumentException($"Unsupported culture ({culture})", nameof(culture));
            }
            
            // Stored in its supported spelling. Lookups then use it as the key into Entries.
            _selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)); 
        }
        /// <summary>
        /// obračunsko obdobje - potrditev
        /// </summary>
        public static string PageTitle => Entries[_selectedCulture][nameof(PageTitle)];
        /// <summary>
        /// pri spremembi obračunskega obdobja je prišlo do napake. zahteva za spremembo je že bila poslana.
        /// </summary>
        public static string BillingCycleOrderDuplicated => Entries[_selectedCulture][nameof(BillingCycleOrderDuplicated)];
        /// <summary>
        /// pri spremembi obračunskega obdobja je prišlo do napake. zahtevana sprememba je že v teku.
        /// </summary>
        public static string BillingCycleOrderInProgress => Entries[_selectedCulture][nameof(BillingCycleOrderInProgress)];
        /// <summary>
        /// pri spremembi obračunskega obdobja je prišlo do napake. {0}
        /// </summary>
        public static string BillingCycleOrderValidationError => Entries[_selectedCulture][nameof(BillingCycleOrderValidationError)];
        /// <summary>
        /// pri spremembi obračunskega obdobja je prišlo do napake. neveljavna izbira.
        /// </summary>
        public static string BillingCycleInvalidBillingCycleId => Entries[_selectedCulture][nameof(BillingCycleInvalidBillingCycleId)];
        /// <summary>
        /// pri spremembi obračunskega obdobja je prišlo do napake. izbira ni bila posredovana.
        /// </summary>
        public static string BillingCycleNotEmptyError => Entries[_selectedCulture][nameof(BillingCycleNotEmptyError)];
        /// <summary>
        /// pri spremembi obračunskega obdobja je prišlo do napake. prosimo, poskusi ponovno.
        /// </summary>
        public static string BillingCycleGenericError => Entries[_selectedCulture][nameof(BillingCycleGenericError)];
        /// <summary>
        /// BillingCycleOrderValidationError holds a {0} slot for the specific validation message,
        /// so it must be filled with string.Format before display. Shown unformatted, it would
        /// include the literal placeholder. Each property needs a same-named key here.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "sl", new Dictionary<string, string>
                {
                    { nameof(PageTitle), @"obračunsko obdobje - potrditev" },
                    { nameof(BillingCycleOrderDuplicated), @"pri spremembi obračunskega obdobja je prišlo do napake. zahteva za spremembo je že bila poslana." },
                    { nameof(BillingCycleOrderInProgress), @"pri spremembi obračunskega obdobja je prišlo do napake. zahtevana sprememba je že v teku." },
                    { nameof(BillingCycleOrderValidationError), @"pri spremembi obračunskega obdobja je prišlo do napake. {0}" },
                    { nameof(BillingCycleInvalidBillingCycleId), @"pri spremembi obračunskega obdobja je prišlo do napake. neveljavna izbira." },
                    { nameof(BillingCycleNotEmptyError), @"pri spremembi obračunskega obdobja je prišlo do napake. izbira ni bila posredovana." },
                    { nameof(BillingCycleGenericError), @"pri spremembi obračunskega obdobja je prišlo do napake. prosimo, poskusi ponovno." },
                }
            },
        };
    }
}
