/*
 * Serves the app's shared interface texts for whichever culture is active: alert headers and
 * bodies, button captions, validation, permission and error messages. A nested dictionary maps a
 * culture code to a table of key-to-text pairs. Each static property looks up a fixed key in the
 * table of the culture held in a static field. SetActiveCulture is the only method that changes
 * that field, and until it is called the default culture is used. Properties read the dictionaries
 * again on every access, so text a caller stored before a culture change keeps its old value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVARIO.SelfCare.App.Localization
{
	public class CommonResources
	{
		/// <summary>
		/// Starting culture code and the outer key of the only table below; the selected-culture
		/// field and the supported list both take their first value from it.
		/// </summary>
		private const string DefaultCulture = "sl";

		/// <summary>
		/// Active culture shared by every property of this class; only SetActiveCulture reassigns
		/// it, always with a value taken from SupportedCultures, so its casing matches the Entries
		/// key.
		/// </summary>
		private static string _selectedCulture = DefaultCulture;

		/// <summary>
		/// Checked by SetActiveCulture; a code added here also needs an Entries table with every
		/// key, or property reads throw KeyNotFoundException once that culture is active.
		/// </summary>
		private static readonly string[] SupportedCultures = { DefaultCulture };

		/// <summary>
		/// The outer key is the culture code and the inner key repeats the property name as a
		/// string; the default Dictionary comparer is case-sensitive, so a lookup succeeds only
		/// with the exact stored casing.
		/// </summary>
		private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
		{
			["sl"] = new Dictionary<string, string>
			{
				["AlertBodyCommunicationError"] = "strežnik trenutno ni dostopen. prosim preveri tvojo povezavo in poskusi ponovno.",
				["AlertBodyGeneralError"] = "napaka v aplikaciji: ",
				["AlertButtonNo"] = "ne",
				["AlertButtonOk"] = "ok",
				["AlertButtonYes"] = "da",
				["AlertHeaderCommunicationError"] = "napaka pri komunikaciji",
				["AlertHeaderGeneralError"] = "napaka",
				["BoolFalse"] = "ne",
				["BoolTrue"] = "da",
				["ButtonActivate"] = "aktiviraj",
				["ButtonEnable"] = "omogoči",
				["ButtonCancel"] = "prekliči",
				["LabelCancel"] = "prekini",
				["ButtonCancelAlt"] = "prekini",
				["ButtonConfirm"] = "potrdi",
				["ButtonClose"] = "zapri",
				["ButtonConfirmAndActivate"] = "potrdi in vklopi",
				["ButtonSend"] = "pošlji",
				["ButtonAdd"] = "dodaj",
				["ButtonBack"] = "nazaj",
				["ButtonContinue"] = "nadaljuj",
				["ButtonEnter"] = "vstopi",
				["ButtonChange"] = "spremeni",
				["Error"] = "napaka",
				["ExpanderMore"] = "več",
				["ExpanderLess"] = "manj",
				["ForbiddenRequest"] = "nedovoljena zahteva",
				["InternalAppError"] = "napaka v aplikaciji",
				["LogoutConfirmationQuestion"] = "si prepričan, da se želiš odjaviti iz aplikacije?",
				["NoData"] = "ni podatkov",
				["PremiumPackageGroup"] = "poslovni_premium",
				["TitleLogout"] = "odjava",
				["TitlePastUsage"] = "pretekla poraba",
				["BiometricsFingerprintLabel1"] = "za lažjo prijavo lahko uporabiš svoj prstni odtis.",
				["BiometricsLabel2"] = "način vpisa lahko spremeniš v nastavitvah mobilne aplikacije moj portal.",
				["BiometricsFingerprintLabel3"] = "vklop prstnega odtisa bo izključil varnostno SMS kodo. način vpisa lahko spremeniš v nastavitvah mobilne aplikacije moj portal.",
				["BiometricsFaceIdLabel1"] = "za lažjo prijavo lahko uporabiš prepoznavo s pomočjo Face ID.",
				["BiometricsFaceIdLabel3"] = "vklop prepoznave obraza bo izključil varnostno SMS kodo. način vpisa lahko spremeniš v nastavitvah mobilne aplikacije moj portal.",
				["LabelUsePassword"] = "uporabi geslo",
				["Explanation"] = "pojasnilo",
				["DayOfMonthPostfix"] = "{0}. v mesecu",
				["ErrorInvalidEmail"] = "e-naslov ni pravilen",
				["ErrorInvalidPhoneNumber"] = "neveljavna telefonska številka",
				["ErrorEmpty"] = "podatek je obvezen.",
				["PdfFile"] = "datoteka",
				["UnableToViewPdfFile"] = "za prikaz PDF dokumenta potrebuješ ustrezno aplikacijo. datoteka je shranjena v {0}.",
				["ErrorInvalidNaturalNumber3"] = "prosim, vnesi celoštevilčno vrednost med 1 in 40.",
				["GenericError"] = "prišlo je do nepričakovane napake. prosim, poskusi kasneje.",
				["NoInternetError"] = "mobilni podatki so onemogočeni. povežite se z omrežjem Wi-Fi ali omogoči mobilne podatke in poskusi znova.",
				["ErrorInexistantEmail"] = "neveljaven e-naslov.",
				["MoreInfo"] = "več info",
				["NeedStoragePermissions"] = "za shranjevanje dokumentov potrebujemo tvoje dovoljenje.",
				["NeedLocationPermissions"] = "za pridobitev trenutne lokacije potrebujemo tvoje dovoljenje.",
				["NeedLocationForOffices"] = "za prikaz razdalj do poslovalnic potrebujemo tvojo trenutno lokacijo.",
				["DownloadAppLabel"] = "prenesi aplikacijo",
				["TermsAgreementLabel"] = "strinjam se s pravili in pogoji uporabe aplikacije.",
				["SpecialTermsLabel"] = "posebni pogoji",
				["ButtonSendAgain"] = "pošlji ponovno",
				["SystemUpgradeMessage"] = "zaradi nadgradnje bo servis nekaj časa nedostopen, prosi vrni se kasneje."
			}
		};
		
		/// <summary>
		/// Validates the requested code and makes it the culture every property reads. Example:
		/// "SL" passes the case-insensitive check and "sl" is stored, so Entries["sl"] is found
		/// later; "en" throws ArgumentException and the current culture stays as it was.
		/// </summary>
		public static void SetActiveCulture(string culture)
		{
			// Null, empty and whitespace-only input all end here with ArgumentNullException,
			// before the supported list is searched.
			if (string.IsNullOrWhiteSpace(culture))
				throw new ArgumentNullException(nameof(culture));

			if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)))
				throw new ArgumentException($"Unsupported culture ({culture})", nameof(culture));

			// Stores the list's own spelling rather than the argument, because Entries compares
			// keys case-sensitively; First cannot fail here because Any has just found a match.
			_selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
		}
		
		/// <summary>
		/// Each property does two dictionary lookups per read; a key missing from the active table
		/// surfaces as KeyNotFoundException when the property is read, not when the class is
		/// loaded.
		/// </summary>
		public static string ButtonClose => Entries[_selectedCulture]["ButtonClose"];
		
		public static string SystemUpgradeMessage => Entries[_selectedCulture]["SystemUpgradeMessage"];
		
		public static string AlertBodyCommunicationError => Entries[_selectedCulture]["AlertBodyCommunicationError"];

		/// <summary>
		/// The text ends with a colon and a space, so it reads as a prefix for detail appended
		/// after it.
		/// </summary>
		public static string AlertBodyGeneralError => Entries[_selectedCulture]["AlertBodyGeneralError"];

		public static string AlertButtonNo => Entries[_selectedCulture]["AlertButtonNo"];

		public static string AlertButtonOk => Entries[_selectedCulture]["AlertButtonOk"];

		public static string AlertButtonYes => Entries[_selectedCulture]["AlertButtonYes"];

		public static string AlertHeaderCommunicationError => Entries[_selectedCulture]["AlertHeaderCommunicationError"];

		public static string AlertHeaderGeneralError => Entries[_selectedCulture]["AlertHeaderGeneralError"];

		/// <summary>
		/// BoolFalse and BoolTrue hold the same texts as AlertButtonNo and AlertButtonYes but use
		/// separate keys, so rewording one pair leaves the other untouched.
		/// </summary>
		public static string BoolFalse => Entries[_selectedCulture]["BoolFalse"];

		public static string BoolTrue => Entries[_selectedCulture]["BoolTrue"];

		public static string ButtonActivate => Entries[_selectedCulture]["ButtonActivate"];

		public static string ButtonEnable => Entries[_selectedCulture]["ButtonEnable"];
		
		public static string ButtonCancel=> Entries[_selectedCulture]["ButtonCancel"];

		/// <summary>
		/// LabelCancel and ButtonCancelAlt have identical text that differs from ButtonCancel;
		/// because each has its own key, each wording can change on its own.
		/// </summary>
		public static string LabelCancel => Entries[_selectedCulture]["LabelCancel"];

		public static string ButtonCancelAlt => Entries[_selectedCulture]["ButtonCancelAlt"];
		
		public static string ButtonConfirm => Entries[_selectedCulture]["ButtonConfirm"];

		public static string ButtonConfirmAndActivate => Entries[_selectedCulture]["ButtonConfirmAndActivate"];

		public static string ButtonSend => Entries[_selectedCulture]["ButtonSend"];

        public static string ButtonAdd => Entries[_selectedCulture]["ButtonAdd"];

		public static string ButtonBack => Entries[_selectedCulture]["ButtonBack"];

		public static string ButtonContinue => Entries[_selectedCulture]["ButtonContinue"];

		public static string ButtonEnter => Entries[_selectedCulture]["ButtonEnter"];

		public static string ButtonChange => Entries[_selectedCulture]["ButtonChange"];

		public static string Error => Entries[_selectedCulture]["Error"];

		public static string ExpanderMore => Entries[_selectedCulture]["ExpanderMore"];

		public static string ExpanderLess => Entries[_selectedCulture]["ExpanderLess"];

		public static string ForbiddenRequest => Entries[_selectedCulture]["ForbiddenRequest"];

		public static string InternalAppError => Entries[_selectedCulture]["InternalAppError"];

		public static string LogoutConfirmationQuestion => Entries[_selectedCulture]["LogoutConfirmationQuestion"];

		public static string NoData => Entries[_selectedCulture]["NoData"];

		/// <summary>
		/// Unlike the prose entries, this value is one lowercase token joined by an underscore, yet
		/// it passes through the same culture lookup as the display texts.
		/// </summary>
		public static string PremiumPackageGroup => Entries[_selectedCulture]["PremiumPackageGroup"];

		public static string TitleLogout => Entries[_selectedCulture]["TitleLogout"];

		public static string TitlePastUsage => Entries[_selectedCulture]["TitlePastUsage"];

		public static string BiometricsFingerprintLabel1 => Entries[_selectedCulture]["BiometricsFingerprintLabel1"];

		public static string BiometricsFaceIdLabel1 => Entries[_selectedCulture]["BiometricsFaceIdLabel1"];

		public static string BiometricsLabel2 => Entries[_selectedCulture]["BiometricsLabel2"];

		public static string BiometricsFingerprintLabel3 => Entries[_selectedCulture]["BiometricsFingerprintLabel3"];

		public static string BiometricsFaceIdLabel3 => Entries[_selectedCulture]["BiometricsFaceIdLabel3"];

		public static string LabelUsePassword => Entries[_selectedCulture]["LabelUsePassword"];

		public static string Explanation => Entries[_selectedCulture]["Explanation"];

		/// <summary>
		/// Contains a {0} placeholder and is meant to be used as a composite format string; for
		/// example, string.Format with a day of 5 fills the slot to give "5. v mesecu".
		/// </summary>
		public static string DayOfMonthPostfix => Entries[_selectedCulture]["DayOfMonthPostfix"];

        public static string ErrorInvalidEmail => Entries[_selectedCulture]["ErrorInvalidEmail"];

		public static string ErrorInvalidPhoneNumber => Entries[_selectedCulture]["ErrorInvalidPhoneNumber"];

		public static string ErrorEmpty => Entries[_selectedCulture]["ErrorEmpty"];

		public static string PdfFile => Entries[_selectedCulture]["PdfFile"];

		/// <summary>
		/// Contains one {0} placeholder, so it needs formatting with a single argument; if it is
		/// shown unformatted, the braces appear literally.
		/// </summary>
		public static string UnableToViewPdfFile => Entries[_selectedCulture]["UnableToViewPdfFile"];

		/// <summary>
		/// The bounds 1 and 40 are written into the text itself rather than passed in as format
		/// arguments, so this message cannot reflect any other range.
		/// </summary>
		public static string ErrorInvalidNaturalNumber3 => Entries[_selectedCulture]["ErrorInvalidNaturalNumber3"];

		public static string GenericError => Entries[_selectedCulture]["GenericError"];

		public static string NoInternetError => Entries[_selectedCulture]["NoInternetError"];

		public static string ErrorInexistantEmail => Entries[_selectedCulture]["ErrorInexistantEmail"];

		public static string MoreInfo => Entries[_selectedCulture]["MoreInfo"];

		public static string NeedStoragePermissions => Entries[_selectedCulture]["NeedStoragePermissions"];
		public static string NeedLocationPermissions => Entries[_selectedCulture]["NeedLocationPermissions"];

		public static string NeedLocationForOffices => Entries[_selectedCulture]["NeedLocationForOffices"];

		public static string DownloadAppLabel => Entries[_selectedCulture]["DownloadAppLabel"];
		
		public static string TermsAgreementLabel => Entries[_selectedCulture]["TermsAgreementLabel"];

		public static string SpecialTermsLabel => Entries[_selectedCulture]["SpecialTermsLabel"];

		public static string ButtonSendAgain => Entries[_selectedCulture]["ButtonSendAgain"];
	}
}
