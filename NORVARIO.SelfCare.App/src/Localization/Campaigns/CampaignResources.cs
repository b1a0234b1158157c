/*
 * Serves the Slovenian prize-game text by property name, with one culture shared through static
 * state. SetActiveCulture checks a requested culture without regard to case and stores its listed
 * spelling. Each property then looks up Entries, first by that culture and then by its own name.
 * Because "sl" is the only listed culture and is also the default, lookups work with no earlier
 * call.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace NORVARIO.SelfCare.App.Localization.Campaigns
{
    public class CampaignResources
    {
        /// <summary>
        /// Every property reads this value. It starts as "sl", so no SetActiveCulture call is
        /// needed first.
        /// </summary>
        private static string _selectedCulture = "sl";
        private static readonly string[] SupportedCultures = new[] { "sl" };
        /// <summary>
        /// Set new culture language for this ressource.
        /// </summary>
        /// <param name="culture">culture language, which needs to be supported (SupportedCultures).</param>
        /// <exception cref="ArgumentException">If the culture passed isn't supported an exception will be thrown.</exception>
        public static void SetActiveCulture(string culture)
        {
            // Null, empty or whitespace-only input throws ArgumentNullException before the support
            // check, so "  " never reaches the ArgumentException below.
            if (string.IsNullOrWhiteSpace(culture))
                throw new ArgumentNullException(nameof(culture));
            
            // Check support
            if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)))
            {
                throw new ArgumentException($"Unsupported culture ({culture})", nameof(culture));
            }
            
            // Stores the listed spelling, so "SL" becomes "sl" and matches the case-sensitive
            // Entries key.
            _selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
        }
        /// <summary>
        /// Reading a property whose name is missing from the culture's inner dictionary throws
        /// KeyNotFoundException.
        /// </summary>
        public static string AppPrizeTitle => Entries[_selectedCulture][nameof(AppPrizeTitle)];
        public static string AppPrizeHeader => Entries[_selectedCulture][nameof(AppPrizeHeader)];
        public static string AppPrizeInfo => Entries[_selectedCulture][nameof(AppPrizeInfo)];
        /// <summary>
        /// Each culture in SupportedCultures needs an inner dictionary here that holds every
        /// property name.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "sl", new Dictionary<string, string>
                {
                    { nameof(AppPrizeTitle), @"sodeluj v nagradni igri!" },
                    { nameof(AppPrizeHeader), @"ker si nov uporabnik mobilne aplikacije moj kovo, lahko sodeluješ v nagradni igri in se poteguješ za telefon Honor 7s, tri mesece brez osnovne mesečne naročnine ali kovo paket presenečenja!" },
                    { nameof(AppPrizeInfo), @"nagradna igra traja od vključno 1. 10. do vključno 31. 10. 2020. nagrajenci bodo znani po zaključku nagradne igre in objavljeni na kovo.example/obvestila. v kolikor želiš sodelovati, potrdi spodaj." }
                }
            },
        };
    }
}
