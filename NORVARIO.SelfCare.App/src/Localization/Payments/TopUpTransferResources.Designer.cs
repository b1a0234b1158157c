namespace NORVARIO.SelfCare.App.Localization.Payments {
    using System;
    using System.Collections.Generic;
    using System.Linq;


    /// <summary>
    ///  Returns translated strings for the specified culture.
    /// </summary>
    public class TopUpTransferResources {
        #region Constructor(s)

        #endregion

        #region Public Members

        public static void SetActiveCulture(string culture) {
            if (string.IsNullOrWhiteSpace(culture)) {
                throw new ArgumentNullException("culture");
            }

            if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase))) {
                throw new ArgumentException($"Unsupported culture ({culture})", "culture");
            }

            _selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
        }

        #endregion

        #region Private Members

        #region Retrievers

		 public static string TopUpsTransferPhoneNumber => Entries[_selectedCulture]["TopUpsTransferPhoneNumber"];
		 public static string TopUpsTransferAmount => Entries[_selectedCulture]["TopUpsTransferAmount"];
		 public static string TopUpsTransferMessage => Entries[_selectedCulture]["TopUpsTransferMessage"];
		 public static string TransferDialogText => Entries[_selectedCulture]["TransferDialogText"];
		 public static string OrderDuplicated => Entries[_selectedCulture]["OrderDuplicated"];
		 public static string OrderInProgress => Entries[_selectedCulture]["OrderInProgress"];
		 public static string RecipientAndInitiatorMustNotBeSame => Entries[_selectedCulture]["RecipientAndInitiatorMustNotBeSame"];

		#endregion

		#region Constants

		private static string _selectedCulture = "sl";
        private static readonly string[] SupportedCultures = new string[] {
        			"sl"
        		};

        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>() {
{@"sl" , new Dictionary<string, string>() {
{@"TopUpsTransferPhoneNumber" , @"telefonska številka, ki jo polniš:"},
{@"TopUpsTransferAmount" , @"znesek (€):"},
{@"TopUpsTransferMessage" , @"sporočilo osebi, kateri polniš račun"},
{@"TransferDialogText" , @"ali si prepričan, da želiš naložiti znesek {0} eur na telefonsko številko {1}?"},
{@"OrderDuplicated" , @"pri izvedbi naročila je prišlo do napake. naročilo je podvojeno."},
{@"OrderInProgress" , @"pri izvedbi naročila je prišlo do napake. naročilo je v teku."},
{@"RecipientAndInitiatorMustNotBeSame" , @"telefonska številka, ki jo želiš napolniti je enaka telefonski številki iz katere polniš."},
}
},
};
		#endregion
		#endregion
    }
}
