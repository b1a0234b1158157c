/*
 * Serves the fixed texts of the invoices page from an in-memory table keyed first by culture code
 * and then by resource key. Each property reads that table through the class-wide
 * _selectedCulture, so its value depends on the last successful SetActiveCulture call in the
 * process, not on any instance. SetActiveCulture only switches among codes in SupportedCultures,
 * and each getter names its key as a literal. As a result, a culture block missing a key, or a key
 * spelt differently from the table, surfaces as KeyNotFoundException only when that property is
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVARIO.SelfCare.App.Localization.Billing{
    public class InvoicesResources{
        /// <summary>
        /// Starts at the only supported culture, so properties work before any SetActiveCulture
        /// call. It is static and has no lock, so every caller shares it. It is separate from the
        /// same-named fields of the other resource classes.
        /// </summary>
        private static string _selectedCulture = "sl";
        /// <summary>
        /// Must match the outer keys of Entries: a code listed here but absent there passes
        /// SetActiveCulture, and then every getter throws KeyNotFoundException.
        /// </summary>
        private static readonly string[] SupportedCultures = { "sl" };
        /// <summary>
        /// Filled once at type initialisation through Add, so a repeated key throws
        /// ArgumentException and the first access to any member fails with
        /// TypeInitializationException. Lookups are case-sensitive and ordinal, which is why
        /// SetActiveCulture stores the listed spelling.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>(){
{ "sl",
new Dictionary<string, string>(){
{
"PageTitle", @"računi" },{
"InProgressLabel", @"(v teku)" },{
"ReconnectLabel", @"če si poravnal vse zapadle obveznosti, lahko ponovno vzpostaviš svoje naročniško razmerje." },{
"PaymentDelayLabel", @"če želiš, lahko plačilo odložiš za 10 koledarskih dni." },{
"PaymentDelayConfirmText", @"s potrditvijo boš vklopil odlog plačila računa za 10 koledarskih dni. potrditev in podatke za plačilo ti bomo poslali v SMS sporočilu. odlog je možno koristiti samo enkrat na obračunsko obodobje." },{
"PaymentDelaySuccessText", @"zahteva za odlog plačila je bila uspešno oddana. o potrditvi oz. morebitni zavrnitvi boš obveščen preko SMS sporočila. storitve naslednjih 30 dni po odobritvi ni mogoče ponovno koristiti." },{
"ReconnectLink", @"vklopi" },{
"PaymentDelayLink", @"vklopi" },{
"AlreadyPaidLabel", @"(že plačano)" },{
"StatusPaid", @"plačano" },{
"StatusInProgress", @"v teku" },{
"DueDateLabel", @"zapadlost: " },{
"InvoiceFileLink", @"račun.pdf" },{
"DetailedInvoiceFileLink", @"razčlenjen račun.pdf" },{
"PayLabel", @" plačaj " },{
"InvoicesLabel", @"računi" },{
"FileSaveError", @"napaka pri shranjevanju datoteke" },{
"DocumentMissing", @"v obračunskem obdobju ni bilo porabe, zato izbrani dokument ni na voljo." },{
"ReconnectAlert", @"ali si prepričan, da želiš ponovno vklopiti naročniško razmerje?" },{
"ReconnectInvoices", @"zapadle obveznosti, ki si jih poravnal označi na seznamu:" },{
"ReconnectDisclaimer", @"ponovni vklop naročniškega razmerja je mogoč samo v primeru vseh poravnanih zapadlih obveznosti. če si vklopil funkcijo potrditev plačila zapadlih računov, a teh nisi poravnal, bo funkcija za šest mesecev onemogočena." },{
"ErrorBillNotExists", @"izbrani račun ne obstaja." },{
"ErrorNoBillGiven", @"prišlo je do napake. račun ni bil podan." },{
"ErrorOrderDuplicated", @"prišlo je do napake. naročilo že obstaja." },{
"ErrorOrderInProgress", @"Prišlo je do napake. naročilo je že v izvedbi." },{
"ErrorValidation", @"prišlo je do napake pri verifikaciji." },{
"ErrorLimitReached", @"prišlo je do napake pri pripravi naročila. mesečni limit je presežen." },{
"InvoiceExplanationPart1", @"podrobnejšo razlago računa in njegovih postavk lahko nadješ na " },{
"InvoiceExplanationLink", @"interaktivnem primeru računa." },{
"InvoiceExplanationPart2", @" pred plačevanjem računov te prosimo, da zaradi sprememb načina potrjevanja spletnih plačil preveriš, kakšen postopek oz. aplikacijo za potrjevanje zahteva tvoja banka." }
} }};public static void SetActiveCulture(string culture) {
        // Empty and whitespace-only strings also get ArgumentNullException, not only null.
        if (string.IsNullOrWhiteSpace(culture)) {
            throw new ArgumentNullException("culture");
        }

        // Case is ignored but nothing else, so "SL" passes while "sl-SI" fails with "Unsupported
        // culture (sl-SI)".
        if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase))) {
            throw new ArgumentException("Unsupported culture (" + culture + ")", "culture");
        }
        // Stores the listed entry, so input "SL" becomes "sl" as the Entries lookup needs; First
        // cannot throw because Any has just found a match.
        _selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
            }

        /// <summary>
        /// Ends with a space, and InvoiceExplanationPart2 begins with one, so text set between them
        /// is spaced by the strings themselves; trimming either value removes that gap.
        /// </summary>
        public static string InvoiceExplanationPart1 {
            get { return Entries[_selectedCulture]["InvoiceExplanationPart1"]; }
    }

        public static string InvoiceExplanationPart2 {
            get { return Entries[_selectedCulture]["InvoiceExplanationPart2"]; }
    }

        public static string InvoiceExplanationLink {
            get { return Entries[_selectedCulture]["InvoiceExplanationLink"]; }
    }

        /// <summary>
        /// Same text as InvoicesLabel, and ReconnectLink matches PaymentDelayLink, but every key is
        /// separate, so editing one entry leaves its twin unchanged.
        /// </summary>
        public static string PageTitle {
            get { return Entries[_selectedCulture]["PageTitle"]; }
    }

        public static string InProgressLabel {
            get { return Entries[_selectedCulture]["InProgressLabel"]; }
    }

        public static string ReconnectLink {
            get { return Entries[_selectedCulture]["ReconnectLink"]; }
    }

        public static string ReconnectLabel {
            get { return Entries[_selectedCulture]["ReconnectLabel"]; }
    }

        public static string AlreadyPaidLabel {
            get { return Entries[_selectedCulture]["AlreadyPaidLabel"]; }
    }

        public static string StatusPaid {
            get { return Entries[_selectedCulture]["StatusPaid"]; }
    }

        public static string StatusInProgress {
            get { return Entries[_selectedCulture]["StatusInProgress"]; }
    }

        public static string DueDateLabel {
            get { return Entries[_selectedCulture]["DueDateLabel"]; }
    }

        public static string InvoiceFileLink {
            get { return Entries[_selectedCulture]["InvoiceFileLink"]; }
    }

        public static string DetailedInvoiceFileLink {
            get { return Entries[_selectedCulture]["DetailedInvoiceFileLink"]; }
    }

        /// <summary>
        /// Padded by a space on both sides, so it needs no extra spacing from neighbouring text.
        /// </summary>
        public static string PayLabel {
            get { return Entries[_selectedCulture]["PayLabel"]; }
    }

        public static string InvoicesLabel {
            get { return Entries[_selectedCulture]["InvoicesLabel"]; }
    }

        /// <summary>
        /// This entry is independent of PaymentSettingsResources.FileSaveError; changing one text
        /// leaves the other as it is.
        /// </summary>
        public static string FileSaveError {
            get { return Entries[_selectedCulture]["FileSaveError"]; }
    }

        public static string DocumentMissing {
            get { return Entries[_selectedCulture]["DocumentMissing"]; }
    }

        public static string ReconnectAlert {
            get { return Entries[_selectedCulture]["ReconnectAlert"]; }
    }

        public static string ReconnectInvoices {
            get { return Entries[_selectedCulture]["ReconnectInvoices"]; }
    }

        public static string ReconnectDisclaimer {
            get { return Entries[_selectedCulture]["ReconnectDisclaimer"]; }
    }

        public static string ErrorBillNotExists {
            get { return Entries[_selectedCulture]["ErrorBillNotExists"]; }
    }

        public static string ErrorNoBillGiven {
            get { return Entries[_selectedCulture]["ErrorNoBillGiven"]; }
    }

        public static string ErrorOrderDuplicated {
            get { return Entries[_selectedCulture]["ErrorOrderDuplicated"]; }
    }

        public static string ErrorOrderInProgress {
            get { return Entries[_selectedCulture]["ErrorOrderInProgress"]; }
    }

        public static string ErrorValidation {
            get { return Entries[_selectedCulture]["ErrorValidation"]; }
    }

        public static string ErrorLimitReached {
            get { return Entries[_selectedCulture]["ErrorLimitReached"]; }
    }

        public static string PaymentDelayLabel {
            get { return Entries[_selectedCulture]["PaymentDelayLabel"]; }
    }

        public static string PaymentDelayLink {
            get { return Entries[_selectedCulture]["PaymentDelayLink"]; }
    }

        public static string PaymentDelayConfirmText {
            get { return Entries[_selectedCulture]["PaymentDelayConfirmText"]; }
    }

        public static string PaymentDelaySuccessText {
            get { return Entries[_selectedCulture]["PaymentDelaySuccessText"]; }
        }
        /// <summary>
        /// Empty; the properties are static and need no instance.
        /// </summary>
        public InvoicesResources() {
        }
    }}
