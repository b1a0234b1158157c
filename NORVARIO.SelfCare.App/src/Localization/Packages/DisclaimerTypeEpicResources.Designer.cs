namespace NORVARIO.SelfCare.App.Localization.Packages {
    using System;
    using System.Collections.Generic;
    using System.Linq;


    /// <summary>
    ///  Returns translated strings for the specified culture.
    /// </summary>
    public class DisclaimerTypeEpicResources {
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

		 public static string PartialDisclaimerInfoSpan1 => Entries[_selectedCulture]["PartialDisclaimerInfoSpan1"];
		 public static string PartialDisclaimerInfoSpan2 => Entries[_selectedCulture]["PartialDisclaimerInfoSpan2"];
		 public static string PartialDisclaimerInfoSpan3 => Entries[_selectedCulture]["PartialDisclaimerInfoSpan3"];
		 public static string NotificationEnterEbillLabel => Entries[_selectedCulture]["NotificationEnterEbillLabel"];
		 public static string BillTypeChangeConfirmMessageLabel => Entries[_selectedCulture]["BillTypeChangeConfirmMessageLabel"];
		 public static string EnableEbillButtonText => Entries[_selectedCulture]["EnableEbillButtonText"];
		 public static string PartialDisclaimerSmsInfoSpan1 => Entries[_selectedCulture]["PartialDisclaimerSmsInfoSpan1"];
		 public static string PackageChange => Entries[_selectedCulture]["PackageChange"];
		 public static string SelectedBillType => Entries[_selectedCulture]["SelectedBillType"];

		#endregion

		#region Constants

		private static string _selectedCulture = "sl";
        private static readonly string[] SupportedCultures = new string[] {
        			"sl"
        		};

        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>() {
  {@"sl" , new Dictionary<string, string>() {
    {@"PartialDisclaimerInfoSpan1" , @"trenutno imaš za tip računa izbran "},
    {@"PartialDisclaimerInfoSpan2" , @". na paketu "},
    {@"PartialDisclaimerInfoSpan3" , @" pa je možen le elektronski račun."},
    {@"NotificationEnterEbillLabel" , @"prosim v nastavitve/nastavitve plačevanja izberi elektronski račun in vpiši elektronski naslov na katerega želiš prejemati tvoj mesečni račun."},
    {@"BillTypeChangeConfirmMessageLabel" , @"po uspešni zamenjavi računa v elektronski račun, boš prejel SMS sporočilo."},
    {@"EnableEbillButtonText" , @"vklopi e-račun"},
    {@"PartialDisclaimerSmsInfoSpan1" , @"na elektronski naslov bosš prejeli potrditveno sporočilo s povezavo za potrditev. po potrditvi na povezavo bosš lahko zamenjal tvoj paket za "},
    {@"PackageChange" , @"sprememba paketa"},
    {@"SelectedBillType" , @"izbran tip računa:"},
   }
  },
};
		#endregion
		#endregion
    }
}
