/*
 * Provides the four texts of a profile-deletion flow: an explanation, the button caption, a
 * confirmation prompt and a request to re-enter the password. All are read from the table of the
 * static active culture. Each property looks up a key spelled like its own name, so changing a
 * dictionary key without changing the matching string in the property causes KeyNotFoundException
 * on the first read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORVARIO.SelfCare.App.Localization.User
{
	public class DeleteProfileResources
	{
		private const string DefaultCulture = "sl";

		/// <summary>
		/// Static state shared by the four properties; it stays "sl" unless SetActiveCulture stores
		/// another code from SupportedCultures.
		/// </summary>
		private static string _selectedCulture = DefaultCulture;

		private static readonly string[] SupportedCultures = { DefaultCulture };

		private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
		{
			["sl"] = new Dictionary<string, string>
			{
				["DeleteProfileLabel"] = "s klikom na spodnji gumb lahko izbrišeš svoj Moj NORVARIO profil. za dostop do podatkov tvoje porabe in ostalih opcij, ki jih ponuja aplikacija, boš moral ustvariti novega.",
				["DeleteProfileButton"] = "želim izbrisati profil",
				["DeleteProfileConfirmDialog"] = "si prepričan? izbrisa ni mogoče preklicati. za ponoven dostop do Moj NORVARIO boš moral ustvariti nov profil. po izbrisu te bo aplikacija vrnila na začetni zaslon",
				["DeleteProfilePasswordInput"] = "prosim, ponovno vnesi geslo."
			}
		};

		/// <summary>
		/// Throws ArgumentNullException for null, empty or whitespace input and ArgumentException
		/// for a code not in SupportedCultures; a case-insensitive match is stored in the list's
		/// own casing.
		/// </summary>
		public static void SetActiveCulture(string culture)
		{
			if (string.IsNullOrWhiteSpace(culture))
				throw new ArgumentNullException(nameof(culture));

			if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)))
				throw new ArgumentException($"Unsupported culture ({culture})", nameof(culture));

			_selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
		}

		public static string DeleteProfileLabel => Entries[_selectedCulture]["DeleteProfileLabel"];

		public static string DeleteProfileButton => Entries[_selectedCulture]["DeleteProfileButton"];

		public static string DeleteProfileConfirmDialog => Entries[_selectedCulture]["DeleteProfileConfirmDialog"];

		public static string DeleteProfilePasswordInput => Entries[_selectedCulture]["DeleteProfilePasswordInput"];
	}
}
