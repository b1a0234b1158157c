/*
 * Provides the texts shown after a payment attempt (success, awaiting confirmation, cancellation
 * and failure), several split into numbered parts, from a static table keyed by culture and
 * resource key. Each property looks up its literal key under the culture stored by
 * SetActiveCulture, which accepts only codes listed in SupportedCultures, ignoring case. The
 * numbered parts keep line breaks and trailing spaces inside their verbatim literals. When callers
 * place the parts one after another, the layout therefore comes from the strings themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVARIO.SelfCare.App.Localization.Billing{
    public class PaymentStatusResources{
        private static string _selectedCulture = "sl";
        private static readonly string[] SupportedCultures = { "sl" };
        /// <summary>
        /// The verbatim literals take their line breaks from this source file, so the newline
        /// characters returned (CRLF or LF) follow how the file is saved. Changing the indentation
        /// of a continuation line also changes the value.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>(){
{ "sl",
new Dictionary<string, string>(){
{
"PageTitle", @"potrditev plačila" },{
"PaymentTechnicalError", @"prišlo je do tehnične napake pri obdelavi plačila. prosimo, poskusi kasneje." },{
"PaymentSucesfulMessage", @"hvala za vaše plačilo. plačilo je bilo uspešno posredovano v izvedbo in bo obdelano v najkrajšem možnem času." },{
"AwaitingConfirmationMessage1", @"hvala za vaše plačilo. Plačilo je bilo uspešno posredovano v izvedbo. zransakcija bo zaključena po prejemu potrditve plačila, " },{
"AwaitingConfirmationMessage2", @"ki se običajno zgodi v roku 30 minut.

 " },{
"AwaitingConfirmationMessage3", @"podrobnosti o plačilu:
" },{
"PaymentNotSucesfulMessage", @"zaradi preklica postopka plačilo ni bilo izvedeno." },{
"TransactionFailedDeniedMessage1", @"tvoje plačilo je bilo zavrnjeno s strani banke. prosimo, poskusi ponovno. " },{
"TransactionFailedDeniedMessage2", @"v primeru ponovne napake se obrni na svojo banko.

 " },{
"TransactionFailedDeniedMessage3", @"podrobnosti o plačilu:
" },{
"TransactionFailedTechnicalMessage1", @"zaradi tehnične napake plačilo ni bilo izvedeno! prosimo, poskusi ponovno kasneje.

" },{
"TransactionFailedTechnicalMessage2", @"podrobnosti o plačilu:
" },{
"TransactionFailedDefaultMessage1", @"zaradi napake plačilo ni bilo izvedeno! prosimo, poskusi ponovno kasneje.

" },{
"TransactionFailedDefaultMessage2", @"podrobnosti o plačilu:
" }
} }};public static void SetActiveCulture(string culture) {
        // Throws ArgumentNullException for an empty or whitespace-only string too, not only for
        // null.
        if (string.IsNullOrWhiteSpace(culture)) {
            throw new ArgumentNullException("culture");
        }

        if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase))) {
            throw new ArgumentException("Unsupported culture (" + culture + ")", "culture");
        }
        // Any has already confirmed a match, so First always finds one; the stored value is the
        // listed entry, e.g. "sl" for input "Sl".
        _selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
            }

        public static string PageTitle {
            get { return Entries[_selectedCulture]["PageTitle"]; }
    }

        public static string PaymentTechnicalError {
            get { return Entries[_selectedCulture]["PaymentTechnicalError"]; }
    }

        public static string PaymentSucesfulMessage {
            get { return Entries[_selectedCulture]["PaymentSucesfulMessage"]; }
    }

        public static string AwaitingConfirmationMessage1 {
            get { return Entries[_selectedCulture]["AwaitingConfirmationMessage1"]; }
    }

        /// <summary>
        /// Ends with two line breaks and a space, so whatever follows it starts a new paragraph.
        /// </summary>
        public static string AwaitingConfirmationMessage2 {
            get { return Entries[_selectedCulture]["AwaitingConfirmationMessage2"]; }
    }

        /// <summary>
        /// This and the other details headers end with a line break, so any text that follows
        /// starts on its own line.
        /// </summary>
        public static string AwaitingConfirmationMessage3 {
            get { return Entries[_selectedCulture]["AwaitingConfirmationMessage3"]; }
    }

        public static string PaymentNotSucesfulMessage {
            get { return Entries[_selectedCulture]["PaymentNotSucesfulMessage"]; }
    }

        public static string TransactionFailedDeniedMessage1 {
            get { return Entries[_selectedCulture]["TransactionFailedDeniedMessage1"]; }
    }

        public static string TransactionFailedDeniedMessage2 {
            get { return Entries[_selectedCulture]["TransactionFailedDeniedMessage2"]; }
    }

        public static string TransactionFailedDeniedMessage3 {
            get { return Entries[_selectedCulture]["TransactionFailedDeniedMessage3"]; }
    }

        /// <summary>
        /// The technical and default failure texts have two parts, against three for the denied
        /// case; each part is its own key, so a missing part throws only when its own property is
        /// read.
        /// </summary>
        public static string TransactionFailedTechnicalMessage1 {
            get { return Entries[_selectedCulture]["TransactionFailedTechnicalMessage1"]; }
    }

        public static string TransactionFailedTechnicalMessage2 {
            get { return Entries[_selectedCulture]["TransactionFailedTechnicalMessage2"]; }
    }

        public static string TransactionFailedDefaultMessage1 {
            get { return Entries[_selectedCulture]["TransactionFailedDefaultMessage1"]; }
    }

        public static string TransactionFailedDefaultMessage2 {
            get { return Entries[_selectedCulture]["TransactionFailedDefaultMessage2"]; }
        }
        public PaymentStatusResources() {
        }
    }}
