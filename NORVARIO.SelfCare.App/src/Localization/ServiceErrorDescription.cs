/*
 * Supplies the user-facing texts for service failures, such as a server-side fault, missing
 * connectivity, credentials that do not match and a failed option activation. Each text is read
 * per key from the table of the active culture. LocaleManager switches this class last, after all
 * the other classes it calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVARIO.SelfCare.App.Localization
{
	public class ServiceErrorDescription
	{
		private const string DefaultCulture = "sl";

		private static string _selectedCulture = DefaultCulture;

		private static readonly string[] SupportedCultures = { DefaultCulture };

		private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
		{
			["sl"] = new Dictionary<string, string>
			{
				["GetOptionDetailsError"] = "napaka na strežniku",
				["InternetConnectionUnavailable"] = "mobilni podatki so onemogočeni. poveži se z omrežjem wi-fi ali omogoči mobilne podatke in poskusi znova.",
				["InvalidCredentials"] = "vpisano uporabniško ime ali telefonska številka in geslo se ne ujemata",
				["OptionActivationError"] = "napaka pri vklopu opcije",
				["ServerUnreachable"] = "prišlo je do nepričakovane napake. prosimo, poskusi kasneje."
			}
		};

		/// <summary>
		/// Rejects null or blank codes with ArgumentNullException and unlisted codes with
		/// ArgumentException; otherwise it stores the listed spelling, so "SL" becomes "sl" and the
		/// Entries lookup matches.
		/// </summary>
		public static void SetActiveCulture(string culture)
		{
			if (string.IsNullOrWhiteSpace(culture))
				throw new ArgumentNullException(nameof(culture));

			if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)))
				throw new ArgumentException($"Unsupported culture ({culture})", nameof(culture));

			_selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
		}

		public static string GetOptionDetailsError => Entries[_selectedCulture]["GetOptionDetailsError"];

		/// <summary>
		/// InternetConnectionUnavailable and ServerUnreachable are close in wording to
		/// CommonResources.NoInternetError and GenericError but differ in several words, so they
		/// are independent texts that must be edited separately.
		/// </summary>
		public static string InternetConnectionUnavailable => Entries[_selectedCulture]["InternetConnectionUnavailable"];

		public static string InvalidCredentials => Entries[_selectedCulture]["InvalidCredentials"];

		public static string OptionActivationError => Entries[_selectedCulture]["OptionActivationError"];

		public static string ServerUnreachable => Entries[_selectedCulture]["ServerUnreachable"];
	}
}
