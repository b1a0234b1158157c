/*
 * Provides the captions for a device and subscription details screen, including identifier, SIM,
 * PIN and PUK labels, insurance dates and fees, installment amounts, and old and new device texts.
 * The texts sit in a dictionary that maps a culture to a key-to-text table. Each property reads
 * the entry with its own name from the table of the static active culture. SetActiveCulture
 * changes that culture only after validating the code. Values are fetched on each access, so a
 * culture switch affects only later reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVARIO.SelfCare.App.Localization.DeviceData
{
	public class MyDeviceResources
	{
		private const string DefaultCulture = "sl";

		/// <summary>
		/// Static and shared by all properties; it holds "sl" until SetActiveCulture stores another
		/// listed code.
		/// </summary>
		private static string _selectedCulture = DefaultCulture;

		private static readonly string[] SupportedCultures = { DefaultCulture };

		private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
		{
			["sl"] = new Dictionary<string, string>
			{
				["ChangeDevice"] = "spremeni napravo",
				["DeviceInsuranceLabel"] = "zavarovanje telefona",
				["ImeiLabel"] = "IMEI",
				["InstallmentFee"] = "znesek posameznega obroka",
				["InsuranceEnd"] = "dan poteka zavarovanja",
				["InsuranceFee"] = "mesečni strošek premije",
				["InsuranceStart"] = "dan pričetka zavarovanja",
				["MyInstallments"] = "moji obroki",
				["NewDeviceFee"] = "doplačilo, če želiš napravo takoj",
				["PIN2"] = "PIN2",
				["PUK"] = "PUK",
				["PUK1"] = "PUK1",
				["PUK2"] = "PUK2",
				["SimCardLabel"] = "kartica SIM",
				["SimCardNumberLabel"] = "številka kartice SIM",
				["Title"] = "telefon",
				["Message_NoData"] = "ni podatkov",
				["NoBinding"] = "ni vezave",
				["NoBindingNewDevice"] = "novo napravo si lahko kupiš že danes, doplačilo ni potrebno.",
				["Label_MyDeviceBindingExpiration"] = "lahko kupiš novo napravo",
				["Installment"] = "obrok",
				["InstallmentsDouble"] = "obroka",
				["InstallmentsPlural"] = "obrokov",
				["InstallmentsTripleQuadruple"] = "obroki",
				["NewDevice"] = "nova naprava",
				["Label_AlreadyPaid"] = "že plačano",
				["Label_ToPay"] = "za plačilo",
				["OldDevice"] = "prejšnja naprava"
			}
		};

		/// <summary>
		/// Throws ArgumentNullException for null, empty or whitespace codes and ArgumentException
		/// for codes not in SupportedCultures. "Sl" passes the check and is stored as "sl", which
		/// matches the dictionary key exactly.
		/// </summary>
		public static void SetActiveCulture(string culture)
		{
			if (string.IsNullOrWhiteSpace(culture))
				throw new ArgumentNullException(nameof(culture));

			if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)))
				throw new ArgumentException($"Unsupported culture ({culture})", nameof(culture));

			_selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
		}

		public static string ChangeDevice => Entries[_selectedCulture]["ChangeDevice"];

		public static string DeviceInsuranceLabel => Entries[_selectedCulture]["DeviceInsuranceLabel"];

		public static string ImeiLabel => Entries[_selectedCulture]["ImeiLabel"];

		public static string InstallmentFee => Entries[_selectedCulture]["InstallmentFee"];

		public static string InsuranceEnd => Entries[_selectedCulture]["InsuranceEnd"];

		public static string InsuranceFee => Entries[_selectedCulture]["InsuranceFee"];

		public static string InsuranceStart => Entries[_selectedCulture]["InsuranceStart"];

		public static string MyInstallments => Entries[_selectedCulture]["MyInstallments"];

		public static string NewDeviceFee => Entries[_selectedCulture]["NewDeviceFee"];

		/// <summary>
		/// PIN2, PUK, PUK1 and PUK2 return values identical to their keys but still go through the
		/// culture lookup, so any new culture table must repeat them or these reads throw
		/// KeyNotFoundException.
		/// </summary>
		public static string PIN2 => Entries[_selectedCulture]["PIN2"];

		public static string PUK => Entries[_selectedCulture]["PUK"];

		public static string PUK1 => Entries[_selectedCulture]["PUK1"];

		public static string PUK2 => Entries[_selectedCulture]["PUK2"];

		public static string SimCardLabel => Entries[_selectedCulture]["SimCardLabel"];

		public static string SimCardNumberLabel => Entries[_selectedCulture]["SimCardNumberLabel"];

		public static string Title => Entries[_selectedCulture]["Title"];

		/// <summary>
		/// Holds the same text as CommonResources.NoData but is stored separately, so editing one
		/// does not change the other.
		/// </summary>
		public static string Message_NoData => Entries[_selectedCulture]["Message_NoData"];

		public static string NoBindingNewDevice => Entries[_selectedCulture]["NoBindingNewDevice"];
		
		public static string NoBinding => Entries[_selectedCulture]["NoBinding"];

		public static string Label_MyDeviceBindingExpiration => Entries[_selectedCulture]["Label_MyDeviceBindingExpiration"];
		
		/// <summary>
		/// Installment, InstallmentsDouble, InstallmentsTripleQuadruple and InstallmentsPlural each
		/// return one fixed word form; this class never chooses among them by count, so that choice
		/// is left to the caller.
		/// </summary>
		public static string Installment => Entries[_selectedCulture]["Installment"];
		
		public static string InstallmentsDouble => Entries[_selectedCulture]["InstallmentsDouble"];
		
		public static string InstallmentsPlural => Entries[_selectedCulture]["InstallmentsPlural"];

		public static string InstallmentsTripleQuadruple => Entries[_selectedCulture]["InstallmentsTripleQuadruple"];

		public static string NewDevice => Entries[_selectedCulture]["NewDevice"];

		public static string Label_AlreadyPaid => Entries[_selectedCulture]["Label_AlreadyPaid"];
		
		public static string Label_ToPay => Entries[_selectedCulture]["Label_ToPay"];
		
		public static string OldDevice => Entries[_selectedCulture]["OldDevice"];
	}
}
