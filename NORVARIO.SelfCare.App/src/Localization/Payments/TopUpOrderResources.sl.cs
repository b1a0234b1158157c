/*
 * Supplies the Slovenian labels, the confirmation prompt and the error texts for placing a top-up
 * order. SetActiveCulture checks and stores a culture in the shared static field. Every property
 * then reads its key from Entries for that culture, so all texts here switch together.
 */
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Localization.Payments
{
    public class TopUpOrderResources
    {
        private static string _selectedCulture = "sl";

        private static readonly string[] SupportedCultures = new string[]
        {
            "sl"
        };

        /// <summary>
        /// Each key must match the string used in its property below. A mismatch still compiles but
        /// throws KeyNotFoundException when that property is read.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
        {
            ["sl"] = new Dictionary<string, string>()
            {
                ["TopUpsTransferPhoneNumber"] = "telefonska številka, ki jo polniš:",
                ["TopUpOrderDisclaimerLabel"] = "splošni pogoji za uporabo storitve polnjenje računa >",
                ["TransferDialogText"] = "ali si prepričan, da želiš naložiti znesek {0} EUR na telefonsko številko {1}?",
                ["OrderDuplicated"] = "pri izvedbi naročila je prišlo do napake. naročilo je podvojeno.",
                ["OrderInProgress"] = "pri izvedbi naročila je prišlo do napake. naročilo je v teku.",
                ["RecipientAndInitiatorMustNotBeSame"] = "telefonska številka, ki jo želiš napolniti je enaka telefonski številki iz katere polniš.",
            }
        };

        public static void SetActiveCulture(string culture)
        {
            if (string.IsNullOrWhiteSpace(culture)) { throw new System.ArgumentNullException(nameof(culture)); }
            if (!System.Linq.Enumerable.Any(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase))) { throw new System.ArgumentException("Unsupported culture (" + culture + ")", nameof(culture)); }
            _selectedCulture = System.Linq.Enumerable.First(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase));
        }

        public static string TopUpsTransferPhoneNumber => Entries[_selectedCulture]["TopUpsTransferPhoneNumber"];

        public static string TopUpOrderDisclaimerLabel => Entries[_selectedCulture]["TopUpOrderDisclaimerLabel"];

        /// <summary>
        /// Uses the same two slots as the transfer success text. {0} is the amount before EUR and
        /// {1} the phone number, so an amount of 10 is shown as "znesek 10 EUR".
        /// </summary>
        public static string TransferDialogText => Entries[_selectedCulture]["TransferDialogText"];

        public static string OrderDuplicated => Entries[_selectedCulture]["OrderDuplicated"];

        public static string OrderInProgress => Entries[_selectedCulture]["OrderInProgress"];

        /// <summary>
        /// Plain text with no slots, so it can be shown as it is.
        /// </summary>
        public static string RecipientAndInitiatorMustNotBeSame => Entries[_selectedCulture]["RecipientAndInitiatorMustNotBeSame"];

    }
}
