/*
 * Serves menu and action-sheet labels from an in-memory table keyed first by culture and then by
 * resource name. SetActiveCulture checks a requested culture against SupportedCultures and stores
 * it in a static field. Every property getter reads that field and indexes Entries with it and
 * with a key string equal to the property's own name. The selection is per class and process-wide,
 * so a change affects every later read from this class and no other resource class; until it is
 * made, reads use "sl".
 */
namespace NORVARIO.SelfCare.App.Localization.General
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class HomeMasterMenuResources
    {
        /// <summary>
        /// Process-wide culture that every getter below uses as the outer Entries key. It starts at
        /// "sl", so reads work before SetActiveCulture is ever called, and it changes only through
        /// SetActiveCulture, which stores only values taken from SupportedCultures.
        /// </summary>
        private static string _selectedCulture = "sl";

        /// <summary>
        /// The allow-list SetActiveCulture checks against; with a single entry, "sl" is the only
        /// value that call accepts. Each culture listed here also needs a matching outer key in
        /// Entries, or the call succeeds but every getter then throws KeyNotFoundException.
        /// </summary>
        static readonly string[] SupportedCultures =
        {
            "sl"
        };

        /// <summary>
        /// The outer key is the culture and the inner key the resource name. The collection
        /// initializer calls Add, so a repeated key at either level throws while the type
        /// initializes, and first use of the class then fails with TypeInitializationException.
        /// readonly only stops the dictionary from being replaced; the order of pairs has no effect
        /// on lookup.
        /// </summary>
        static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "sl", new Dictionary<string, string>
                {
                    { "ActionSheetNumberChangeCancel", "prekini" },
                    { "ActionSheetNumberChangeTitle", "izberi storitev" },
                    { "MenuItemAppSettings", "splošne nastavitve" },
                    { "MenuItemChangePassword", "sprememba gesla" },
                    { "MenuItemDetailsView", "računi in poraba" },
                    { "MenuItemHelp", "pomoč" },
                    { "MenuItemHelpAndSupport", "pomoč in informacije" },
                    { "MenuItemInvoices", "računi" },
                    { "MenuItemLogout", "odjava" },
                    { "MenuItemMobilePayments", "mobilna plačila" },
                    { "TitleMobilePayments", "mobilna plačila" },
                    { "MenuItemMyPhone", "moj telefon in SIM" },
                    { "MenuItemNotifications", "obvestila" },
                    { "MenuItemOffices", "poslovalnice" },
                    { "MenuItemOptions", "opcije" },
                    { "MenuItemPackages", "paketi" },
                    { "MenuItemPackagesAndOptions", "paketi in opcije" },
                    { "MenuItemPastUsage", "pretekla poraba" },
                    { "MenuItemPendingUsage", "trenutna poraba" },
                    { "MenuItemUsagePrepaid", "poraba" },
                    { "MenuItemPhoneSettings", "nastavitve" },
                    { "MenuItemQuickView", "hitri pregled" },
                    { "MenuItemTribes", "Epski gengi" },
                    { "MenuItemMgmXmass", "Pripelji prijatelja" },
                    { "MenuItemNetworkQuality", "Jamstvo 4G/LTE omrežja" },
                    { "MenuItemReview", "obrazec za vprašanje" },
                    { "MenuItemRoamingPricelist", "tujina" },
                    { "MenuItemSupport", "podpora" },
                    { "MenuTitle", "moja storitev" },
                    { "MenuItemPaymentSettings", "nastavitve plačevanja" },
                    { "MenuItemTopUp", "polnjenje računa" },
                    { "MenuItemA1Applications", "NORVARIO Aplikacije" },
                    { "MenuItemProfileSettings", "nastavitve profila" },
                    { "MenuItemGdprSettings", "zasebnost" },
                    { "ParentalControl", "NORVARIO Guard" },
                    { "MenuItemPeriodicalNotifications", "obveščanje o porabi" },
                    { "MenuItemAdvertisingCampaigns", "ponudba in akcije" },
                    { "MenuItemZekomTerms", "pogoji in spremembe" },
                }
            },
        };

        /// <summary>
        /// Switches the culture for this class only. Null, empty or whitespace-only input throws
        /// ArgumentNullException, and anything not in SupportedCultures throws ArgumentException;
        /// in both cases _selectedCulture keeps its previous value. For example, "SL" passes and
        /// stores "sl", while "en" throws.
        /// </summary>
        public static void SetActiveCulture(string culture)
        {
            if (string.IsNullOrWhiteSpace(culture))
                throw new ArgumentNullException(nameof(culture));

            // The comparison ignores case. The stored value takes the casing listed in
            // SupportedCultures and is used directly as the Entries key.
            if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException($"Unsupported culture ({culture})", nameof(culture));

            // First cannot throw here because Any has just confirmed a match; it repeats the
            // search to get the listed spelling.
            _selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Each getter looks up the current culture's table with a literal equal to its own name. A
        /// key renamed on one side only, or missing for the selected culture, throws
        /// KeyNotFoundException when read, not at compile time. Values are returned as stored, with
        /// no fallback to another culture.
        /// </summary>
        public static string ActionSheetNumberChangeCancel { get { return Entries[_selectedCulture]["ActionSheetNumberChangeCancel"]; } }
        public static string ActionSheetNumberChangeTitle { get { return Entries[_selectedCulture]["ActionSheetNumberChangeTitle"]; } }
        public static string MenuItemAppSettings { get { return Entries[_selectedCulture]["MenuItemAppSettings"]; } }
        public static string MenuItemChangePassword { get { return Entries[_selectedCulture]["MenuItemChangePassword"]; } }
        public static string MenuItemDetailsView { get { return Entries[_selectedCulture]["MenuItemDetailsView"]; } }
        public static string MenuItemHelp { get { return Entries[_selectedCulture]["MenuItemHelp"]; } }
        public static string MenuItemHelpAndSupport { get { return Entries[_selectedCulture]["MenuItemHelpAndSupport"]; } }
        public static string MenuItemInvoices { get { return Entries[_selectedCulture]["MenuItemInvoices"]; } }
        public static string MenuItemLogout { get { return Entries[_selectedCulture]["MenuItemLogout"]; } }
        public static string MenuItemMobilePayments { get { return Entries[_selectedCulture]["MenuItemMobilePayments"]; } }
        /// <summary>
        /// Holds the same text as MenuItemMobilePayments but under its own key, so the menu entry
        /// and the title can be changed independently.
        /// </summary>
        public static string TitleMobilePayments { get { return Entries[_selectedCulture]["TitleMobilePayments"]; } }
        public static string MenuItemMyPhone { get { return Entries[_selectedCulture]["MenuItemMyPhone"]; } }
        public static string MenuItemNotifications { get { return Entries[_selectedCulture]["MenuItemNotifications"]; } }
        public static string MenuItemOffices { get { return Entries[_selectedCulture]["MenuItemOffices"]; } }
        public static string MenuItemOptions { get { return Entries[_selectedCulture]["MenuItemOptions"]; } }
        public static string MenuItemPackages { get { return Entries[_selectedCulture]["MenuItemPackages"]; } }
        public static string MenuItemPackagesAndOptions { get { return Entries[_selectedCulture]["MenuItemPackagesAndOptions"]; } }
        public static string MenuItemPastUsage { get { return Entries[_selectedCulture]["MenuItemPastUsage"]; } }
        public static string MenuItemPendingUsage { get { return Entries[_selectedCulture]["MenuItemPendingUsage"]; } }
        public static string MenuItemPhoneSettings { get { return Entries[_selectedCulture]["MenuItemPhoneSettings"]; } }
        public static string MenuItemQuickView { get { return Entries[_selectedCulture]["MenuItemQuickView"]; } }
        public static string MenuItemTribes { get { return Entries[_selectedCulture]["MenuItemTribes"]; } }
        public static string MenuItemMgmXmass { get { return Entries[_selectedCulture]["MenuItemMgmXmass"]; } }
        public static string MenuItemNetworkQuality { get { return Entries[_selectedCulture]["MenuItemNetworkQuality"]; } }
        /// <summary>
        /// Its pair sits at a different position in Entries than this getter does among the
        /// properties; dictionary lookup does not depend on that order.
        /// </summary>
        public static string MenuItemUsagePrepaid { get { return Entries[_selectedCulture]["MenuItemUsagePrepaid"]; } }
        public static string MenuItemReview { get { return Entries[_selectedCulture]["MenuItemReview"]; } }
        public static string MenuItemRoamingPricelist { get { return Entries[_selectedCulture]["MenuItemRoamingPricelist"]; } }
        public static string MenuItemSupport { get { return Entries[_selectedCulture]["MenuItemSupport"]; } }
        public static string MenuTitle { get { return Entries[_selectedCulture]["MenuTitle"]; } }
        public static string MenuItemPaymentSettings { get { return Entries[_selectedCulture]["MenuItemPaymentSettings"]; } }
        public static string MenuItemTopUp { get { return Entries[_selectedCulture]["MenuItemTopUp"]; } }
        public static string MenuItemA1Applications { get { return Entries[_selectedCulture]["MenuItemA1Applications"]; } }
        public static string MenuItemProfileSettings { get { return Entries[_selectedCulture]["MenuItemProfileSettings"]; } }
        public static string MenuItemGdprSettings { get { return Entries[_selectedCulture]["MenuItemGdprSettings"]; } }
        public static string ParentalControl { get { return Entries[_selectedCulture]["ParentalControl"]; } }
        public static string MenuItemPeriodicalNotifications { get { return Entries[_selectedCulture]["MenuItemPeriodicalNotifications"]; } }
        public static string MenuItemAdvertisingCampaigns { get { return Entries[_selectedCulture]["MenuItemAdvertisingCampaigns"]; } }
        /// <summary>
        /// Any getter added below needs its key in the "sl" table, since that is the only culture
        /// the class holds.
        /// </summary>
        public static string MenuItemZekomTerms { get { return Entries[_selectedCulture]["MenuItemZekomTerms"]; } }
    }
}
