/*
 * Provides the texts of the SEPA direct-debit order form, its SMS confirmation step and the
 * consent disclaimer, from a static table keyed by culture and resource key. SetActiveCulture
 * checks a culture code against SupportedCultures, ignoring case, and stores the listed spelling
 * in _selectedCulture. Every property then uses that code together with its own literal key to
 * index Entries. The properties are declared in a different order from the table entries, which
 * does not matter because each lookup goes by key, not by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVARIO.SelfCare.App.Localization.Billing{
    /// <summary>
    /// Holds only static members; the public constructor creates an empty object that nothing here
    /// reads.
    /// </summary>
    public class SepaResources {
        /// <summary>
        /// Separate from the culture fields of the other resource classes, so each class must be
        /// switched through its own SetActiveCulture; it starts at "sl" so reads work before any
        /// switch.
        /// </summary>
        private static string _selectedCulture = "sl";
        /// <summary>
        /// To add a culture, list it here and add an Entries block under the same code containing
        /// every key the properties use. Otherwise SetActiveCulture accepts the code and the reads
        /// then throw KeyNotFoundException.
        /// </summary>
        private static readonly string[] SupportedCultures = { "sl" };
        /// <summary>
        /// The default Dictionary comparer matches keys case-sensitively and ordinally, for both
        /// the culture code and the resource key. A property key spelt with different capitals from
        /// its entry therefore throws KeyNotFoundException when read. A duplicate key in this
        /// initializer makes type initialisation fail with an ArgumentException wrapped in
        /// TypeInitializationException.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>() {
{ "sl",
new Dictionary<string, string>() {
{
"SepaOrderButtonConfirmSmsCode", @"oddaj vlogo" },{
"SepaOrderButtonResendSms", @"ponovi SMS" },{
"SepaOrderButtonConfirm", @"nadaljuj" },{
"SepaOrderButtonConditions", @"spološni pogoji" },{
"SepaOrderTitle", @"SEPA trajni nalog" },{
"SepaOrderIbanEntry", @"št. tvojega plačilnega računa (IBAN):" },{
"SepaOrderIbanLabel", @"IBAN" },{
"SepaOrderBicEntry", @"identifikacijska številka banke (SWIFT/BIC):" },{
"SepaOrderBicLabel", @"SWIFT/BIC" },{
"SepaOrderMore", @"več" },{
"SepaOrderSmsParagraphOne", @"vpis varnostnega SMS gesla" },{
"SepaOrderSmsParagraphTwo", @"za potrditev oddaje vloge za trajni nalog vpiši še geslo, ki si ga prejel po SMS." },{
"SepaOrderSmsParagraphThree", @"če SMS sporočila nisi prejel, si ga pošlji ponovno." },{
"SepaOrderSmsEntryPlaceholder", @"SMS geslo" },{
"SepaOrderDetailsText", @"SEPA trajni nalog (direktno bremenitev) bo poskrbel za popolno brezskrbnost pri plačevanju računov in ga enostavno vklopiš v portalu moj zavo. v primeru, da se tvoja banka nahaja v drugi članici EU, nam pa zahtevo pošlji na placila@zavo.example in navedi spodnje podatke:

ime in priimek
telefonska številka
IBAN
BIC
banka" },{
"SepaOrderDebitDay", @"dan bremenitve v mesecu:" },{
"SepaOrderConfirmOrder", @"nadaljuj" },{
"SepaOrderErrorIbanBanned", @"vneseni račun je blokiran." },{
"SepaOrderErrorIbanBusiness", @"vnesti moraš osebni račun." },{
"SepaOrderErrorIbanWrong", @"številka računa ni pravilna." },{
"SepaOrderDisclaimerParagraphOne", @"s podpisom tega obrazca pooblaščaš (A) NORVARIO Slovenijo d.d., da posreduje navodila tvojemu ponudniku plačilnih storitev za obremenitev tvojega plačilnega računa in (B) tvojega ponudnika plačilnih storitev, da obremeni vaš plačilni račun v skladu z navodili, ki jih posreduje NORVARIO. Tvoje pravice obsegajo tudi pravico do povračila denarnih sredstev s strani tvojega ponudnika plačilnih storitev v skladu s splošnimi pogoji tvojega ponudnika plačilnih storitev. povračilo denarnih sredstev je potrebno terjati v roku 8 tednov, ki prične teči od dne, ko je bil obremenjen tvoj plačilni račun." },{
"SepaOrderDisclaimerParagraphTwo", @"s potrditvijo soglasja zgoraj navedeni plačnik potrjujem, da sem seznanjen s splošnimi pogoji za izvajanje direktnih bremenitev in da z njimi v celoti soglašam." },{
"SepaOrderDisclaimerParagraphTwoA", @"splošni pogoji >" },{
"SepaOrderDisclaimerParagraphThree", @"s klikom potrjujem, da se strinjam s splošnimi pogoji za izvajanje direktnih bremenitev." },{
"SepaOrderDisclaimerParagraphFour", @"s potrditvijo tega soglasja jamčim za resničnost in pravilnost zgoraj navedenih podatkov in se zavezujem zagotoviti kritje na računu za znesek direktne bremenitve." },{
"SepaOrderRadioActivate", @"vklop" },{
"SepaOrderRadioDeactivate", @"izklop" },{
"SepaOrderRadioChange", @"sprememba" },{
"SepaDisclaimerAgreementLabel", @"soglasje za direktno obremenitev SEPA" },{
"SepaDisclaimerAgreementTypeLabel", @"tip soglasja:" },{
"SepaDisclaimerPayerDataLabel", @"podatki plačnika" },{
"SepaDisclaimerPayerCodeLabel", @"šifra plačnika (izpolni NORVARIO):" },{
"SepaDisclaimerPayerNameLabel", @"ime in priimek plačnika (-ov):" },{
"SepaDisclaimerStreetLabel", @"ulica/kraj, hišna številka:" },{
"SepaDisclaimerPostalLabel", @"poštna številka:" },{
"SepaDisclaimerIBANLabel", @"številka vašega plačilnega računa (IBAN):" },{
"SepaDisclaimerBICLabel", @"identifkacijska oznaka banke (SWIFT/BIC):" },{
"SepaDisclaimerReceiverLabel", @"naziv prejemnika plačila:" },{
"SepaDisclaimerPaymentTypeLabel", @"vrsta plačila:" },{
"SepaDisclaimerAgreementDateLabel", @"datum in kraj soglasja:" }
} }};
        /// <summary>
        /// Validation happens only here; properties never check the stored value and rely on it
        /// always being a listed culture.
        /// </summary>
        public static void SetActiveCulture(string culture) {
        // An empty or whitespace-only string is rejected with ArgumentNullException, as well as
        // null.
        if (string.IsNullOrWhiteSpace(culture)) {
            throw new ArgumentNullException("culture");
        }

        // Input "de" throws ArgumentException with the message "Unsupported culture (de)" and
        // leaves the previous culture in place, since the field is assigned only after both checks
        // pass.
        if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase))) {
            throw new ArgumentException("Unsupported culture (" + culture + ")", "culture");
        }
        // For input "SL" this stores "sl", the spelling used as the outer key of Entries.
        _selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
    }

        public static string SepaOrderButtonConfirmSmsCode {
            get { return Entries[_selectedCulture]["SepaOrderButtonConfirmSmsCode"]; }
    }

        public static string SepaOrderButtonResendSms {
            get { return Entries[_selectedCulture]["SepaOrderButtonResendSms"]; }
    }

        /// <summary>
        /// SepaOrderButtonConfirm and SepaOrderConfirmOrder return the same text but are separate
        /// keys, so each can be changed without touching the other.
        /// </summary>
        public static string SepaOrderButtonConfirm {
            get { return Entries[_selectedCulture]["SepaOrderButtonConfirm"]; }
    }

        public static string SepaOrderButtonConditions {
            get { return Entries[_selectedCulture]["SepaOrderButtonConditions"]; }
    }

        public static string SepaOrderTitle {
            get { return Entries[_selectedCulture]["SepaOrderTitle"]; }
    }

        public static string SepaOrderIbanEntry {
            get { return Entries[_selectedCulture]["SepaOrderIbanEntry"]; }
    }

        public static string SepaOrderIbanLabel {
            get { return Entries[_selectedCulture]["SepaOrderIbanLabel"]; }
    }

        public static string SepaOrderBicEntry {
            get { return Entries[_selectedCulture]["SepaOrderBicEntry"]; }
    }

        public static string SepaOrderBicLabel {
            get { return Entries[_selectedCulture]["SepaOrderBicLabel"]; }
    }

        public static string SepaOrderMore {
            get { return Entries[_selectedCulture]["SepaOrderMore"]; }
    }

        public static string SepaOrderSmsParagraphOne {
            get { return Entries[_selectedCulture]["SepaOrderSmsParagraphOne"]; }
    }

        public static string SepaOrderSmsParagraphTwo {
            get { return Entries[_selectedCulture]["SepaOrderSmsParagraphTwo"]; }
    }

        /// <summary>
        /// Read through its own key like every other property, so its place among the SMS texts
        /// does not affect the value returned.
        /// </summary>
        public static string SepaOrderDisclaimerParagraphTwoA {
            get { return Entries[_selectedCulture]["SepaOrderDisclaimerParagraphTwoA"]; }
    }

        public static string SepaOrderSmsParagraphThree {
            get { return Entries[_selectedCulture]["SepaOrderSmsParagraphThree"]; }
    }

        public static string SepaOrderSmsEntryPlaceholder {
            get { return Entries[_selectedCulture]["SepaOrderSmsEntryPlaceholder"]; }
    }

        /// <summary>
        /// The value spans several lines taken literally from the source, so the line endings and
        /// any indentation on the continuation lines are part of the returned text.
        /// </summary>
        public static string SepaOrderDetailsText {
            get { return Entries[_selectedCulture]["SepaOrderDetailsText"]; }
    }

        public static string SepaOrderDebitDay {
            get { return Entries[_selectedCulture]["SepaOrderDebitDay"]; }
    }

        public static string SepaOrderConfirmOrder {
            get { return Entries[_selectedCulture]["SepaOrderConfirmOrder"]; }
    }

        /// <summary>
        /// The three IBAN error texts are independent entries; a caller gets exactly the key it
        /// reads, with no fallback if that entry is missing.
        /// </summary>
        public static string SepaOrderErrorIbanBanned {
            get { return Entries[_selectedCulture]["SepaOrderErrorIbanBanned"]; }
    }

        public static string SepaOrderErrorIbanBusiness {
            get { return Entries[_selectedCulture]["SepaOrderErrorIbanBusiness"]; }
    }

        public static string SepaOrderErrorIbanWrong {
            get { return Entries[_selectedCulture]["SepaOrderErrorIbanWrong"]; }
    }

        /// <summary>
        /// Long text stored as a single line with no line breaks, so any wrapping is left to
        /// whatever displays it.
        /// </summary>
        public static string SepaOrderDisclaimerParagraphOne {
            get { return Entries[_selectedCulture]["SepaOrderDisclaimerParagraphOne"]; }
    }

        public static string SepaOrderDisclaimerParagraphTwo {
            get { return Entries[_selectedCulture]["SepaOrderDisclaimerParagraphTwo"]; }
    }

        public static string SepaOrderDisclaimerParagraphThree {
            get { return Entries[_selectedCulture]["SepaOrderDisclaimerParagraphThree"]; }
    }

        public static string SepaOrderDisclaimerParagraphFour {
            get { return Entries[_selectedCulture]["SepaOrderDisclaimerParagraphFour"]; }
    }

        /// <summary>
        /// The three radio labels are separate keys; nothing here ties them together or enforces an
        /// order among them.
        /// </summary>
        public static string SepaOrderRadioActivate {
            get { return Entries[_selectedCulture]["SepaOrderRadioActivate"]; }
    }

        public static string SepaOrderRadioDeactivate {
            get { return Entries[_selectedCulture]["SepaOrderRadioDeactivate"]; }
    }

        public static string SepaOrderRadioChange {
            get { return Entries[_selectedCulture]["SepaOrderRadioChange"]; }
    }

        public static string SepaDisclaimerAgreementLabel {
            get { return Entries[_selectedCulture]["SepaDisclaimerAgreementLabel"]; }
    }

        public static string SepaDisclaimerAgreementTypeLabel {
            get { return Entries[_selectedCulture]["SepaDisclaimerAgreementTypeLabel"]; }
    }

        public static string SepaDisclaimerPayerDataLabel {
            get { return Entries[_selectedCulture]["SepaDisclaimerPayerDataLabel"]; }
    }

        public static string SepaDisclaimerPayerCodeLabel {
            get { return Entries[_selectedCulture]["SepaDisclaimerPayerCodeLabel"]; }
    }

        public static string SepaDisclaimerPayerNameLabel {
            get { return Entries[_selectedCulture]["SepaDisclaimerPayerNameLabel"]; }
    }

        public static string SepaDisclaimerStreetLabel {
            get { return Entries[_selectedCulture]["SepaDisclaimerStreetLabel"]; }
    }

        public static string SepaDisclaimerPostalLabel {
            get { return Entries[_selectedCulture]["SepaDisclaimerPostalLabel"]; }
    }

        /// <summary>
        /// Distinct from SepaOrderIbanEntry, which has its own key and text; changing one leaves
        /// the other unchanged.
        /// </summary>
        public static string SepaDisclaimerIBANLabel {
            get { return Entries[_selectedCulture]["SepaDisclaimerIBANLabel"]; }
    }

        public static string SepaDisclaimerBICLabel {
            get { return Entries[_selectedCulture]["SepaDisclaimerBICLabel"]; }
    }

        public static string SepaDisclaimerReceiverLabel {
            get { return Entries[_selectedCulture]["SepaDisclaimerReceiverLabel"]; }
    }

        public static string SepaDisclaimerPaymentTypeLabel {
            get { return Entries[_selectedCulture]["SepaDisclaimerPaymentTypeLabel"]; }
    }

        public static string SepaDisclaimerAgreementDateLabel {
            get { return Entries[_selectedCulture]["SepaDisclaimerAgreementDateLabel"]; }
        }
        /// <summary>
        /// Empty; all state lives in the static fields, which are initialised with the type rather
        /// than with an instance.
        /// </summary>
        public SepaResources(){
        }
    }}
