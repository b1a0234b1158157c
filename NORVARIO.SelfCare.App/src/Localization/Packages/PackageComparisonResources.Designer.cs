namespace NORVARIO.SelfCare.App.Localization.Packages {
    using System;
    using System.Collections.Generic;
    using System.Linq;


    /// <summary>
    ///  Returns translated strings for the specified culture.
    /// </summary>
    public class PackageComparisonResources {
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

		 public static string NoData => Entries[_selectedCulture]["NoData"];
		 public static string Button_ActivatePackage => Entries[_selectedCulture]["Button_ActivatePackage"];
		 public static string InOwnNetwork => Entries[_selectedCulture]["InOwnNetwork"];
		 public static string InOtherNetworks => Entries[_selectedCulture]["InOtherNetworks"];
		 public static string InFixNetworks => Entries[_selectedCulture]["InFixNetworks"];
		 public static string IncludedSMSOnly => Entries[_selectedCulture]["IncludedSMSOnly"];
		 public static string FreeMinutesSMSOnly => Entries[_selectedCulture]["FreeMinutesSMSOnly"];
		 public static string FreeMinutesSmsOnlyAlt => Entries[_selectedCulture]["FreeMinutesSmsOnlyAlt"];
		 public static string OptionOff => Entries[_selectedCulture]["OptionOff"];
		 public static string ChannelsLink => Entries[_selectedCulture]["ChannelsLink"];
		 public static string Subscription => Entries[_selectedCulture]["Subscription"];
		 public static string MyPackage => Entries[_selectedCulture]["MyPackage"];
		 public static string Error_NoPackageId => Entries[_selectedCulture]["Error_NoPackageId"];
		 public static string MigrationFeeError => Entries[_selectedCulture]["MigrationFeeError"];
		 public static string ChannelDataError => Entries[_selectedCulture]["ChannelDataError"];
		 public static string ErrorNotFound => Entries[_selectedCulture]["ErrorNotFound"];

		#endregion

		#region Constants

		private static string _selectedCulture = "sl";
        private static readonly string[] SupportedCultures = new string[] {
        			"sl"
        		};

        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>() {
  {@"sl" , new Dictionary<string, string>() {
    {@"NoData", @"ni podatka"},
    {@"Button_ActivatePackage" , @"aktiviraj"},
	{@"InOwnNetwork", @" v bob omrežje"},
	{@"InOtherNetworks", @" v druga omrežja"},
	{@"InFixNetworks", @" v fiksna omrežja"},
	{@"IncludedSMSOnly", @"vključeni SMS"},
	{@"FreeMinutesSMSOnly", @"vključeni klici v vsa slovenska omrežja\nvključeni SMS\n* minute klicev in SMS sporočil v EU/EEA gostovanju."},
	{@"FreeMinutesSmsOnlyAlt", @"minute klicev in vključeni SMS v Sloveniji in v EU/EEA gostovanju."},
    {@"OptionOff" , @"trenutno izklopljeno"},
    {@"ChannelsLink" , @"prikaži shemo"},
    {@"Subscription" , @"mesečna naročnina"},
    {@"MyPackage" , @"moj paket"},
    {@"Error_NoPackageId" , @"prišlo je do napake. informacij o paketu ni na voljo."},
    {@"MigrationFeeError" , @"napaka pri pridobivanju podatkov o stroških menjave paketa."},
    {@"ErrorNotFound" , @"podatkov o paketu trenutno ni na voljo. prosimo, poskusi kasneje."},
    {@"ChannelDataError" , @"napaka pri pridobivanju podatkov o tv shemi."},
   }
  },
};
		#endregion
		#endregion
    }
}
