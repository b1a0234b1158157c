using System;
using System.Linq;
using System.Collections.Generic;

/// WARNING: This is a generated file. If you manually change the contents it might be lost!
namespace NORVARIO.SelfCare.App.Localization.Billing
{
    /// <summary>
    /// Texts for the bill-type settings page, its confirm dialog and the error outcomes of the save
    /// request.
    /// </summary>
    public class BillTypeSettingsResources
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
                // An unsupported culture is rejected and the current one stays active.
                throw new ArgumentException($"Unsupported culture ({culture})", nameof(culture));
            }
            
            // Stored in its supported spelling, then used directly as the Entries key.
            _selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)); 
        }
        /// <summary>
        /// vrsta računa
        /// </summary>
        public static string PageTitle => Entries[_selectedCulture][nameof(PageTitle)];
        /// <summary>
        /// pojasnilo
        /// </summary>
        public static string DialogTitle => Entries[_selectedCulture][nameof(DialogTitle)];
        /// <summary>
        /// razčlenjen račun
        /// </summary>
        public static string BillSplitLabel => Entries[_selectedCulture][nameof(BillSplitLabel)];
        /// <summary>
        /// SMS opomnik o poslanem računu
        /// </summary>
        public static string SmsReminderBillLabel => Entries[_selectedCulture][nameof(SmsReminderBillLabel)];
        /// <summary>
        /// SMS opomnik mora biti vklopljen
        /// </summary>
        public static string SmsReminderDisclaimerLabel => Entries[_selectedCulture][nameof(SmsReminderDisclaimerLabel)];
        /// <summary>
        /// SMS opomnik o zapadlosti
        /// </summary>
        public static string SmsReminderExpieryLabel => Entries[_selectedCulture][nameof(SmsReminderExpieryLabel)];
        /// <summary>
        /// shrani spremembe
        /// </summary>
        public static string SaveChangesButton => Entries[_selectedCulture][nameof(SaveChangesButton)];
        /// <summary>
        /// ali si prepričan, da želiš shraniti spremembe?
        /// </summary>
        public static string BillTypeChangeDialog => Entries[_selectedCulture][nameof(BillTypeChangeDialog)];
        /// <summary>
        /// prišlo je do nepričakovane napake. prosimo, poskusi kasneje.
        /// </summary>
        public static string BillTypeSettingsGenericError => Entries[_selectedCulture][nameof(BillTypeSettingsGenericError)];
        /// <summary>
        /// prišlo je do napake. naročilo je že oddano.
        /// </summary>
        public static string BillTypeSettingsOrderDuplicated => Entries[_selectedCulture][nameof(BillTypeSettingsOrderDuplicated)];
        /// <summary>
        /// prišlo je do napake. naročilo je v teku.
        /// </summary>
        public static string BillTypeSettingsOrderInProgress => Entries[_selectedCulture][nameof(BillTypeSettingsOrderInProgress)];
        /// <summary>
        /// prišlo je do napake zaradi manjkajočih podatkov.
        /// </summary>
        public static string BillTypeSettingsNotEmptyError => Entries[_selectedCulture][nameof(BillTypeSettingsNotEmptyError)];
        /// <summary>
        /// sprememba trenutno ni mogoča.
        /// </summary>
        public static string BillTypeSettingsChangeNotPossible => Entries[_selectedCulture][nameof(BillTypeSettingsChangeNotPossible)];
        /// <summary>
        /// Keys come from nameof, so the spelling SmsReminderExpieryLabel is part of the key.
        /// Renaming the property renames the key with it, but any code that uses the string form
        /// directly would stop matching. None of these entries take format arguments.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "sl", new Dictionary<string, string>
                {
                    { nameof(PageTitle), @"vrsta računa" },
                    { nameof(DialogTitle), @"pojasnilo" },
                    { nameof(BillSplitLabel), @"razčlenjen račun" },
                    { nameof(SmsReminderBillLabel), @"SMS opomnik o poslanem računu" },
                    { nameof(SmsReminderDisclaimerLabel), @"SMS opomnik mora biti vklopljen" },
                    { nameof(SmsReminderExpieryLabel), @"SMS opomnik o zapadlosti" },
                    { nameof(SaveChangesButton), @"shrani spremembe" },
                    { nameof(BillTypeChangeDialog), @"ali si prepričan, da želiš shraniti spremembe?" },
                    { nameof(BillTypeSettingsGenericError), @"prišlo je do nepričakovane napake. prosimo, poskusi kasneje." },
                    { nameof(BillTypeSettingsOrderDuplicated), @"prišlo je do napake. naročilo je že oddano." },
                    { nameof(BillTypeSettingsOrderInProgress), @"prišlo je do napake. naročilo je v teku." },
                    { nameof(BillTypeSettingsNotEmptyError), @"prišlo je do napake zaradi manjkajočih podatkov." },
                    { nameof(BillTypeSettingsChangeNotPossible), @"sprememba trenutno ni mogoča." },
                }
            },
        };
    }
}
