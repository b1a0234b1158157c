/*
 * Provides the labels and messages of the payment settings page from a static table keyed by
 * culture and resource key. SetActiveCulture validates a culture code against SupportedCultures,
 * ignoring case, and stores its listed spelling. Each property then indexes Entries with that
 * stored code and its own literal key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVARIO.SelfCare.App.Localization.Billing {
    public class PaymentSettingsResources {
        private static string _selectedCulture = "sl";
        private static readonly string[] SupportedCultures = { "sl" };
        /// <summary>
        /// A repeated key in this initializer throws ArgumentException when the type is
        /// initialised, so the first use of any member fails.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>(){
{ "sl",
new Dictionary<string, string>(){
{
"PageTitle", @"nastavitve plačevanja" },{
"InvoiceType", @"vrsta računa" },{
"SepaDirectDebit", @"SEPA trajni nalog" },{
"BillingCycle", @"obračunsko obdobje" },{
"BillingCycleInfo", @"preveri kdaj se začne tvoje obračunsko obdobje in ga nastavi tako, kot ti najbolj ustreza." },{
"BillingCyclePostfix", @". v mesecu" },{
"MessageNoData", @"ni podatkov" },{
"DirectDebitDocument", @"ogled/prenos vloge.pdf" },{
"FileSaveError", @"napaka pri shranjevanju datoteke" }
} }};public static void SetActiveCulture(string culture) {
        if (string.IsNullOrWhiteSpace(culture)) {
            throw new ArgumentNullException("culture");
        }

        if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase))) {
            throw new ArgumentException("Unsupported culture (" + culture + ")", "culture");
        }
        // Storing the SupportedCultures entry turns input such as "SL" into "sl", the exact outer
        // key that Entries needs.
        _selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
            }

        public static string PageTitle {
            get { return Entries[_selectedCulture]["PageTitle"]; }
    }

        public static string InvoiceType {
            get { return Entries[_selectedCulture]["InvoiceType"]; }
    }

        public static string SepaDirectDebit {
            get { return Entries[_selectedCulture]["SepaDirectDebit"]; }
    }

        public static string BillingCycle {
            get { return Entries[_selectedCulture]["BillingCycle"]; }
    }

        public static string BillingCycleInfo {
            get { return Entries[_selectedCulture]["BillingCycleInfo"]; }
    }

        /// <summary>
        /// The value carries its own leading full stop and space, so text joined before it needs no
        /// separator added.
        /// </summary>
        public static string BillingCyclePostfix {
            get { return Entries[_selectedCulture]["BillingCyclePostfix"]; }
    }

        public static string MessageNoData {
            get { return Entries[_selectedCulture]["MessageNoData"]; }
    }

        public static string DirectDebitDocument {
            get { return Entries[_selectedCulture]["DirectDebitDocument"]; }
    }

        /// <summary>
        /// Separate entry from InvoicesResources.FileSaveError; changing the text here leaves that
        /// one as it is.
        /// </summary>
        public static string FileSaveError {
            get { return Entries[_selectedCulture]["FileSaveError"]; }
        }
        public PaymentSettingsResources() {
        }
    }}
