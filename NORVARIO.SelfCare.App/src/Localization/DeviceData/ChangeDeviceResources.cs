/*
 * Supplies the two prompt texts for choosing a device manufacturer and model. Each property looks
 * up its key in the table of a static active culture, which SetActiveCulture sets only after
 * checking the code against a one-entry supported list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVARIO.SelfCare.App.Localization.DeviceData
{
	public class ChangeDeviceResources
	{
		private const string DefaultCulture = "sl";

		private static string _selectedCulture = DefaultCulture;

		private static readonly string[] SupportedCultures = { DefaultCulture };

		private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
		{
			["sl"] = new Dictionary<string, string>
			{
				["SelectModel"] = "izberi napravo",
				["SelectManufacturer"] = "izberi proizvajalca"
			}
		};

		/// <summary>
		/// Null or blank codes throw ArgumentNullException and unlisted codes throw
		/// ArgumentException; otherwise the listed spelling is stored, so the case-sensitive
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
		
		public static string SelectModel => Entries[_selectedCulture]["SelectModel"];
		public static string SelectManufacturer => Entries[_selectedCulture]["SelectManufacturer"];
	}
}
