namespace NORVARIO.SelfCare.App.Localization.Packages {
    using System;
    using System.Collections.Generic;
    using System.Linq;


    /// <summary>
    ///  Returns translated strings for the specified culture.
    /// </summary>
    public class CurrentPackageDetailsResources {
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

		 public static string FreeMinutesSmsOnlyAlt => Entries[_selectedCulture]["FreeMinutesSmsOnlyAlt"];
		 public static string FreeMinutesSMSOnly => Entries[_selectedCulture]["FreeMinutesSMSOnly"];
		 public static string IncludedSMSOnly => Entries[_selectedCulture]["IncludedSMSOnly"];
		 public static string InOwnNetwork => Entries[_selectedCulture]["InOwnNetwork"];
		 public static string InOtherNetworks => Entries[_selectedCulture]["InOtherNetworks"];
		 public static string InFixNetworks => Entries[_selectedCulture]["InFixNetworks"];
		 public static string Subscription => Entries[_selectedCulture]["Subscription"];
		 public static string BusinesInfoSpan1 => Entries[_selectedCulture]["BusinesInfoSpan1"];
		 public static string BusinesInfoSpan2 => Entries[_selectedCulture]["BusinesInfoSpan2"];
		 public static string BusinesInfoSpan3 => Entries[_selectedCulture]["BusinesInfoSpan3"];
		 public static string BusinesAdvantageLabel => Entries[_selectedCulture]["BusinesAdvantageLabel"];
		 public static string BusinesGridLabel1 => Entries[_selectedCulture]["BusinesGridLabel1"];
		 public static string BusinesGridLabel2 => Entries[_selectedCulture]["BusinesGridLabel2"];
		 public static string BusinesGridLabel3 => Entries[_selectedCulture]["BusinesGridLabel3"];
		 public static string ErrorNotFound => Entries[_selectedCulture]["ErrorNotFound"];
		 public static string NoData => Entries[_selectedCulture]["NoData"];
		 public static string Error_NoPackageId => Entries[_selectedCulture]["Error_NoPackageId"];
		 public static string OptionOff => Entries[_selectedCulture]["OptionOff"];
		 public static string BundlePrice => Entries[_selectedCulture]["BundlePrice"];
		 public static string Label_Activate => Entries[_selectedCulture]["Label_Activate"];

		#endregion

		#region Constants

		private static string _selectedCulture = "sl";
        private static readonly string[] SupportedCultures = new string[] {
        			"sl"
        		};

        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>() {
  {@"sl" , new Dictionary<string, string>() {
    {@"Subscription" , @"mesečna naročnina"},
    {@"BusinesInfoSpan1" , @"v dinamičnem poslovnem okolju velikih podjetij je težko načrtovati stroške mobilne telefonije. paket "},
    {@"BusinesInfoSpan2" , @"poslovni PREMIUM"},
    {@"BusinesInfoSpan3" , @" temelji na povprečnem profilu poslovnega uporabnika, ki upošteva porabo vseh zaposlenih in odraža potrebe celotnega podjetja"},
    {@"BusinesAdvantageLabel" , @"prednosti za podjetje:"},
    {@"BusinesGridLabel1" , @"enotni mesečni strošek je prilagojen klicnim navadam v podjetju;"},
    {@"BusinesGridLabel2" , @"stroški mobilne telefonije so predvidljivi;"},
    {@"BusinesGridLabel3" , @"nižji stroški upravljanja naročniškega razmerja."},
    {@"ErrorNotFound" , @"podatkov o paketu trenutno ni na voljo. prosim, poskusi kasneje."},
    {@"NoData", @"ni podatka"},
    {@"Error_NoPackageId" , @"prišlo je do napake. informacij o paketu ni na voljo."},
    {@"OptionOff" , @"trenutno izklopljeno"},
    {@"BundlePrice" , @"cena zakupa"},
	{@"InOwnNetwork", @" v bob omrežje"},
	{@"InOtherNetworks", @" v druga omrežja"},
	{@"InFixNetworks", @" v fiksna omrežja"},
	{@"IncludedSMSOnly", @"vključeni SMS"},
	{@"FreeMinutesSMSOnly", @"vključeni klici v vsa slovenska omrežja\nvključeni SMS\n* minute klicev in SMS sporočil v EU/EEA gostovanju."},
	{@"FreeMinutesSmsOnlyAlt", @"minute klicev in vključeni SMS v Sloveniji in v EU/EEA gostovanju."},
    {@"Label_Activate" , @"aktiviraj"},
   }
  },
};
		#endregion
		#endregion
    }
}
