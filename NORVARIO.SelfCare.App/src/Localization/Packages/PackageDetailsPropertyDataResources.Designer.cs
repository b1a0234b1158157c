namespace NORVARIO.SelfCare.App.Localization.Packages {
    using System;
    using System.Collections.Generic;
    using System.Linq;


    /// <summary>
    ///  Returns translated strings for the specified culture.
    /// </summary>
    public class PackageDetailsPropertyDataResources {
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

		 public static string FreeUnitsEUSerbiaMacedonia => Entries[_selectedCulture]["FreeUnitsEUSerbiaMacedonia"];
		 public static string DataFreeAllowanceOther => Entries[_selectedCulture]["DataFreeAllowanceOther"];
		 public static string DataFreeAllowanceEu => Entries[_selectedCulture]["DataFreeAllowanceEu"];
		 public static string DataFreeAllowanceEuAlt => Entries[_selectedCulture]["DataFreeAllowanceEuAlt"];
		 public static string BenefitA1Now => Entries[_selectedCulture]["BenefitA1Now"];
		 public static string CallsOwnNetCallsOtherMobileCallsOwnNet => Entries[_selectedCulture]["CallsOwnNetCallsOtherMobileCallsOwnNet"];
		 public static string PriceAfterSmsMms => Entries[_selectedCulture]["PriceAfterSmsMms"];
		 public static string BundleFreeIntUnits => Entries[_selectedCulture]["BundleFreeIntUnits"];
		 public static string PackageSelector => Entries[_selectedCulture]["PackageSelector"];
		 public static string SpecialPrice => Entries[_selectedCulture]["SpecialPrice"];
		 public static string DailyPrice => Entries[_selectedCulture]["DailyPrice"];
		 public static string TariffFreeMessagesAlt => Entries[_selectedCulture]["TariffFreeMessagesAlt"];
		 public static string TariffFreeMinutesAlt => Entries[_selectedCulture]["TariffFreeMinutesAlt"];
		 public static string TariffFreeDataAlt => Entries[_selectedCulture]["TariffFreeDataAlt"];
		 public static string TariffFreeData => Entries[_selectedCulture]["TariffFreeData"];
		 public static string TariffFreeMessages => Entries[_selectedCulture]["TariffFreeMessages"];
		 public static string TariffFreeMinutes => Entries[_selectedCulture]["TariffFreeMinutes"];
		 public static string FreeMinutesSMSandMMS => Entries[_selectedCulture]["FreeMinutesSMSandMMS"];
		 public static string FreeMinutesSmSandMmsAlt => Entries[_selectedCulture]["FreeMinutesSmSandMmsAlt"];
		 public static string FreeUnitsEu => Entries[_selectedCulture]["FreeUnitsEu"];
		 public static string FreeUnitsEuAlt => Entries[_selectedCulture]["FreeUnitsEuAlt"];
		 public static string FreeUnitsOutsideEu => Entries[_selectedCulture]["FreeUnitsOutsideEu"];
		 public static string FreeUnitsOutsideEuAlt => Entries[_selectedCulture]["FreeUnitsOutsideEuAlt"];
		 public static string FreeMinutesToEu => Entries[_selectedCulture]["FreeMinutesToEu"];
		 public static string FreeDataBetween00and06 => Entries[_selectedCulture]["FreeDataBetween00and06"];
		 public static string DataAfterFreeAllowance => Entries[_selectedCulture]["DataAfterFreeAllowance"];
		 public static string DataFullSpeedInInitialPeriod => Entries[_selectedCulture]["DataFullSpeedInInitialPeriod"];
		 public static string DataLte => Entries[_selectedCulture]["DataLte"];
		 public static string DataRoamingLimitedCostInEU => Entries[_selectedCulture]["DataRoamingLimitedCostInEU"];
		 public static string DataTransferSpeed => Entries[_selectedCulture]["DataTransferSpeed"];
		 public static string RegularCalls => Entries[_selectedCulture]["RegularCalls"];
		 public static string RegularData => Entries[_selectedCulture]["RegularData"];
		 public static string RegularSmsAndMms => Entries[_selectedCulture]["RegularSmsAndMms"];
		 public static string MoreInfo => Entries[_selectedCulture]["MoreInfo"];
		 public static string AdditionalInfo => Entries[_selectedCulture]["AdditionalInfo"];
		 public static string Internet => Entries[_selectedCulture]["Internet"];
		 public static string Tv => Entries[_selectedCulture]["Tv"];
		 public static string FixedLine => Entries[_selectedCulture]["FixedLine"];
		 public static string Office365BusinessEssentials => Entries[_selectedCulture]["Office365BusinessEssentials"];
		 public static string Sim2nd => Entries[_selectedCulture]["Sim2nd"];
		 public static string AdditionalSIM => Entries[_selectedCulture]["AdditionalSIM"];
		 public static string BundlePrice => Entries[_selectedCulture]["BundlePrice"];
		 public static string EBillDiscount => Entries[_selectedCulture]["EBillDiscount"];
		 public static string ConnectDiscount => Entries[_selectedCulture]["ConnectDiscount"];
		 public static string BenefitA1Play => Entries[_selectedCulture]["BenefitA1Play"];
		 public static string BundleValidity => Entries[_selectedCulture]["BundleValidity"];
		 public static string BundleMinutesMessages => Entries[_selectedCulture]["BundleMinutesMessages"];
		 public static string TariffFreeDataBundle => Entries[_selectedCulture]["TariffFreeDataBundle"];
		 public static string TariffFreeDataEU => Entries[_selectedCulture]["TariffFreeDataEU"];
		 public static string TariffFreeDataSlo => Entries[_selectedCulture]["TariffFreeDataSlo"];
		 public static string LteDataTransferSpeed => Entries[_selectedCulture]["LteDataTransferSpeed"];
		 public static string MinutesSMSMMS => Entries[_selectedCulture]["MinutesSMSMMS"];

		#endregion

		#region Constants

		private static string _selectedCulture = "sl";
        private static readonly string[] SupportedCultures = new string[] {
        			"sl"
        		};

        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>() {
  {@"sl" , new Dictionary<string, string>() {
    {@"PackageSelector" , @"??"},
    {@"SpecialPrice" , @"mesečna naročnina Združi & prihrani"},
    {@"DailyPrice", @"cena za 24 ur uporabe"},
    {@"TariffFreeMessagesAlt" , @"SMS sporočila v Sloveniji in v EU/EEA gostovanju."},
    {@"TariffFreeMinutesAlt" , @"klici v Sloveniji in EU/EEA gostovanju"},
    {@"TariffFreeDataAlt" , @"prenos podatkov v Sloveniji in v EU/EEA gostovanju"},
    {@"TariffFreeData" , @"prenos podatkov v Sloveniji."},
    {@"TariffFreeMessages" , @"vključeni SMS/MMS\n* SMS/MMS sporočila v EU/EEA gostovanju."},
    {@"TariffFreeMinutes" , @"vključeni klici v vsa slovenska omrežja\n* minute klicev v EU/EEA gostovanju."},
    {@"FreeMinutesSMSandMMS" , @"vključeni klici v vsa slovenska omrežja\nvključeni SMS/MMS\n* minute klicev in SMS/MMS sporočil v EU/EEA gostovanju."},
    {@"FreeMinutesSmSandMmsAlt" , @"minute klicev in vključeni SMS/MMS v Sloveniji in v EU/EEA gostovanju"},
    {@"FreeUnitsEu" , @"* uporaba enot v gostovanju v državah EU/EEA."},
    {@"FreeUnitsEuAlt" , @"prenos podatkov v EU/EEA gostovanju."},
    {@"FreeUnitsOutsideEu" , @"* uporaba enot v gostovanju izven EU/EEA."},
    {@"FreeUnitsOutsideEuAlt" , @"uporaba enot v gostovanju izven EU/EEA."},
    {@"FreeMinutesToEu" , @"mednarodni klici, SMS/MMS"},
    {@"FreeDataBetween00and06" , @"brezplačen in neomejen prenos podatkov med 00.00 in 06.00 zjutraj"},
    {@"DataAfterFreeAllowance" , @"prenos izven zakupljenih količin"},
    {@"DataFullSpeedInInitialPeriod" , @"neomejen prenos podatkov z najvišjo 4G/LTE hitrostjo za 3 mesece"},
    {@"DataLte", @"LTE"},
    {@"DataRoamingLimitedCostInEU" , @"uporaba v tujini po porabi, a ne več kot 10 EUR v EU"},
    {@"DataTransferSpeed" , @"hitrost prenosa podatkov"},
    {@"RegularCalls", @"cena klica"},
    {@"RegularData", @"cena prenosa podatkov"},
    {@"RegularSmsAndMms" , @"cena SMS/MMS"},
    {@"MoreInfo" , @"več informacij"},
    {@"AdditionalInfo" , @"dodatno pojasnilo"},
    {@"Internet" , @"internet"},
    {@"Tv" , @"televizija"},
    {@"FixedLine" , @"fiksna telefonija"},
    {@"Sim2nd" , @"število bob dodatnih SIM kartic za souporabo podatkov doma in v EU/EEA (NORVARIO 2.SIM)"},
    {@"AdditionalSIM" , @"število NORVARIO dodatnih SIM kartic za souporabo storitev doma in v EU/EEA"},
    {@"Office365BusinessEssentials" , @"Office365 Business Essentials"},
    {@"BundlePrice" , @"cena zakupa"},
    {@"BundleFreeIntUnits" , @"mednarodne enote"},
    {@"PriceAfterSmsMms" , @"poslano MMS sporočilo ter vsaka naslednja minuta, SMS ali MB"},
    {@"CallsOwnNetCallsOtherMobileCallsOwnNet" , @"cena za klice izven zakupljenih količin"},
    {@"BenefitA1Now" , @"mobilna NORVARIO Xplore TV"},
    {@"DataFreeAllowanceEu" , @"uporaba enot v gostovanju v državah EU/EEA"},
    {@"DataFreeAllowanceEuAlt" , @"prenos podatkov v EU/EEA gostovanju"},
    {@"DataFreeAllowanceOther" , @"prenos podatkov v 33 držav sveta"},
    {@"FreeUnitsEUSerbiaMacedonia" , @"uporaba enot v gostovanju v Srbiji in Makedoniji"},
    {@"EBillDiscount" , @"e-račun popust"},
    {@"ConnectDiscount" , @"NORVARIO Connect popust"},
    {@"BenefitA1Play" , @"storitev NORVARIO PLAY"},
    {@"BundleValidity" , @"časovna omejitev"},
    {@"BundleMinutesMessages" , @"min / SMS / MMS"},
    {@"TariffFreeDataBundle" , @"prenos podatkov v Sloveniji in EU/EEA gostovanju"},
    {@"TariffFreeDataEU" , @"prenos podatkov v EU/EEA gostovanju brez dodatnih stroškov"},
    {@"TariffFreeDataSlo" , @"prenos podatkov v Sloveniji"},
    {@"LteDataTransferSpeed" , @"LTE hitrost prenosa podatkov"},
    {@"MinutesSMSMMS" , @"klici, SMS in MMS sporočila"},
   }
  },
};
		#endregion
		#endregion
    }
}
