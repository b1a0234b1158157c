/*
 * Holds the texts of a privacy-consent screen: permission errors, the consent header and channel
 * prompt, button captions, and two information passages. One passage is a single string with
 * markup, and the other is split into plain parts around a link text. As in the other resource
 * classes, each property reads its own key from the table of the static active culture, and only a
 * validated SetActiveCulture call changes that culture.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVARIO.SelfCare.App.Localization
{
	public class GdprResources
	{
		private const string DefaultCulture = "sl";

		/// <summary>
		/// Shared by every property here; it changes only through SetActiveCulture and always holds
		/// a value spelled exactly as in SupportedCultures.
		/// </summary>
		private static string _selectedCulture = DefaultCulture;

		private static readonly string[] SupportedCultures = { DefaultCulture };

		private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
		{
			["sl"] = new Dictionary<string, string>
			{
				["GdprRoleError"] = "napaka v aplikaciji: ",
				["GdprInvalidRole"] = "pregled in urejanje nastavitev zasebnosti za uporabnika izbrane storitve ni dovoljen.",
				["GdprNoEditRole"] = "za urejanje področja Zasebnost nimaš ustreznih pravic.",
				["GdprQuickConsentHeader"] = "soglasje za obdelavo osebnih podatkov",
				["GdprQuickConsentChannelLabel"] = "obveščajte me o vaši ponudbi in storitvah prek spodaj označenih kanalov:",
				["GdprPrivacy"] = "zasebnost",
				["GdprSaveButton"] = "shrani",
				["GdprAgreementButton"] = "soglašam",
				["GdprManageNotifications"] = "uredi",
				["InfoBoxRes"] = "Vaše osebne podatke hranimo in obdelujemo v skladu z Uredbo EU 2016/679 - Splošna uredba o varstvu podatkov. Upravljalec podatkov je NORVARIO d.d., Vzorčna ulica 1, Vzorčno mesto. S tem soglasjem lahko izberete med predlaganimi nameni obdelave vaših osebnih podatkov. Soglasje je prostovoljno in ga lahko kadarkoli prekličete ali spremenite. Nanaša se na obdelavo vaših podatkov iz vseh sklenjenih naročniških razmerij, in sicer od podaje soglasja do preklica.\n\nV <a href=\"https://www.selfcare.example/politika-varstva-osebnih-podatkov\"> politiki varstva osebnih podatkov</a> so vam na voljo podrobnejše informacije o obdelavi vaših osebnih podatkov.",
				["InfoBoxLinkUrl"] = "https://www.selfcare.example/politika-varstva-osebnih-podatkov",
				["InfoBoxBusPart1"] = "v NORVARIO hranimo in obdelujemo osebne podatke v skladu s Splošno uredbo o varstvu podatkov (EU 2016/679). v okviru izvajanja pogodbenega razmerja, ki si ga sklenil z nami, si nam posredoval osebne podatke posameznikov v svojem podjetju.",
				["InfoBoxBusPart2"] = "s tem soglasjem določaš, za katere namene lahko v NORVARIO obdelujemo te podatke. soglasje je prostovoljno ter ga je možno kadarkoli preklicati ali spremeniti ter velja do preklica. naročniki z oddajo soglasja potrjujete, da si od posameznikov v tvojem podjetju pridobili soglasje, da lahko v NORVARIO obdelujemo njihove osebne podatke za namene in na način, kot je navedeno v tem soglasju ter da nam boš na zahtevo omogočili vpogled v ta soglasja. v ",
				["InfoBoxBusLinkText"] = "politiki varstva osebnih podatkov",
				["InfoBoxBusPart3"] = " so ti na voljo podrobnejše informacije o obdelavi osebnih podatkov."
			}
		};
		
		/// <summary>
		/// Blank or null input throws ArgumentNullException and an unlisted code throws
		/// ArgumentException, both before the stored culture is touched; a mixed-case match is
		/// stored in the list's casing.
		/// </summary>
		public static void SetActiveCulture(string culture)
		{
			if (string.IsNullOrWhiteSpace(culture))
				throw new ArgumentNullException(nameof(culture));

			if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)))
				throw new ArgumentException($"Unsupported culture ({culture})", nameof(culture));

			_selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
		}
		
		/// <summary>
		/// Holds the same text as CommonResources.AlertBodyGeneralError, ending with a colon and a
		/// space, but under its own key, so the two can diverge.
		/// </summary>
		public static string GdprRoleError => Entries[_selectedCulture]["GdprRoleError"];

		public static string GdprInvalidRole => Entries[_selectedCulture]["GdprInvalidRole"];

        public static string GdprNoEditRole => Entries[_selectedCulture]["GdprNoEditRole"];

        public static string GdprQuickConsentHeader => Entries[_selectedCulture]["GdprQuickConsentHeader"];

		public static string GdprQuickConsentChannelLabel => Entries[_selectedCulture]["GdprQuickConsentChannelLabel"];

		public static string GdprPrivacy => Entries[_selectedCulture]["GdprPrivacy"];

		public static string GdprSaveButton => Entries[_selectedCulture]["GdprSaveButton"];

		public static string GdprAgreementButton => Entries[_selectedCulture]["GdprAgreementButton"];

		public static string GdprManageNotifications => Entries[_selectedCulture]["GdprManageNotifications"];
		
		/// <summary>
		/// Embeds an HTML anchor element and two \n breaks, so it displays as intended only in a
		/// view that interprets that markup; a plain label would show the tags as text.
		/// </summary>
		public static string InfoBoxRes => Entries[_selectedCulture]["InfoBoxRes"];
		
		/// <summary>
		/// Repeats, as a separate value, the anchor target that is written inside InfoBoxRes;
		/// changing the address means editing both entries so they stay in agreement.
		/// </summary>
		public static string InfoBoxLinkUrl => Entries[_selectedCulture]["InfoBoxLinkUrl"];
		
		/// <summary>
		/// InfoBoxBusPart1, Part2, LinkText and Part3 form one passage without markup. Part2 ends
		/// with a space and Part3 begins with one, so joining Part2, then the link text, then Part3
		/// in that order gives correctly spaced text with the link words in the middle.
		/// </summary>
		public static string InfoBoxBusPart1 => Entries[_selectedCulture]["InfoBoxBusPart1"];
		
		public static string InfoBoxBusPart2 => Entries[_selectedCulture]["InfoBoxBusPart2"];
		
		public static string InfoBoxBusLinkText => Entries[_selectedCulture]["InfoBoxBusLinkText"];
		
		public static string InfoBoxBusPart3 => Entries[_selectedCulture]["InfoBoxBusPart3"];
	}
}
