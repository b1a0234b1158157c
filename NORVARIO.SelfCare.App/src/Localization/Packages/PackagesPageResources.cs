/*
 * Provides package-page texts from a static table keyed by culture and then by resource name:
 * labels, error messages, prepend and append fragments, and one sentence split into pieces.
 * SetActiveCulture checks a requested culture against SupportedCultures and stores the listed
 * spelling in a static field. Each getter reads that field and indexes Entries with a key equal to
 * the property name. Because the field is static, the selection is shared by all callers for the
 * life of the process, starts as "sl", and does not touch the other resource classes.
 */
namespace NORVARIO.SelfCare.App.Localization.Packages
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class PackagesPageResources
    {
        /// <summary>
        /// The outer Entries key read by every getter; it changes only through SetActiveCulture,
        /// which stores only listed values.
        /// </summary>
        private static string _selectedCulture = "sl";

        /// <summary>
        /// Every culture added here needs a complete table in Entries with all the keys the getters
        /// use, or reads after selecting it throw KeyNotFoundException.
        /// </summary>
        static readonly string[] SupportedCultures =
        {
            "sl"
        };

        /// <summary>
        /// A repeated key in the initializer makes Add throw during type initialization, so first
        /// use of the class fails with TypeInitializationException. Several values contain
        /// non-ASCII characters such as č, š and €, which depend on the source file keeping an
        /// encoding that preserves them.
        /// </summary>
        static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>
        {
            {
                "sl", new Dictionary<string, string>
                {
                    { "EnableEbill", "vklopi" },
                    { "EnableEbillHeaderInfoText", "prihranek na mesečnem računu!" },
                    { "EnableEbillInfoText", "vklopi e-račun ter prejmi 2 € popusta na naslednjem mesečnem računu!" },
                    { "ActivePackageGroupName", "moj trenutni paket" },
                    { "BundleFreeIntUnits_PrependText", "mednarodne enote:" },
                    { "BundleFreeUnits_PrependText", "zakup enot (bob SLO min / druga omrežja min / SMS in MMS / MB):" },
                    { "BundlePrice_PrependText", "cena zakupa:" },
                    { "Button_Activate", "aktiviraj" },
                    { "Button_Activate_iOS", "  aktiviraj  " },
                    { "CallsOnHomeNetwork_AppendText", "v bob mobilnem omrežju" },
                    { "CallsOnOtherMobileNetwork_AppendText", "za klice v ostala omrežja" },
                    { "CompareLinkText", "primerjava in podroben pregled >" },
                    { "DetailsLinkText", "podroben pregled paketa >" },
                    { "FixedLine", "fiksna telefonija:" },
                    { "Internet", "internet:" },
                    { "OtherPackages", "ostali paketi" },
                    { "PackageListAlertHeaderError", "napaka" },
                    { "PackageListAlertServiceError", "prišlo je do napake na strežniku." },
                    { "PageTitle", "paketi" },
                    { "Premium_Line1", "enotni mesečni strošek je prilagojen klicnim navadam v podjetju" },
                    { "Premium_Line2", "stroški mobilne telefonije so predvidljivi" },
                    { "Premium_Line3", "nižji stroški upravljanja naročniškega razmerja" },
                    { "SlidingDetailsTitle", "ponudba vključuje" },
                    { "TariffFreeData_AppendText", "prenosa podatkov" },
                    { "TariffFreeData_PrependText", "prenos podatkov:" },
                    { "TariffFreeMessages_AppendText", "SMS/MMS sporočil" },
                    { "TariffFreeMinutes_AppendText", "minut klicev" },
                    { "TariffFreeMinutes_PrependText", "klici:" },
                    { "TariffFreeMessages_PrependText", "SMS/MMS sporočila:" },
                    { "Tv", "televizija:" },
                    { "SelectedBillType", "izbran tip računa:" },
                    { "NoPackagesLabel", "ni paketov za prikaz" },
                    { "BundleChange", "sprememba zakupa enot" },
                    { "RegularDataPrependText", "cena prenosa podatkov (v SLO in EU/EEA):" },
                    { "RegularCallsPrependText", "cena klica (v SLO in EU/EEA):" },
                    { "NoData", "ni podatka" },
                    { "MigrationFeeError", "napaka pri pridobivanju podatkov o stroških menjave paketa." },
                    { "TariffFreeData_BundlePrependText", "količina prenosa:" },
                    { "PackageChange_FeeInfo", "mesečna naročnina znaša {0}." },
                    { "PackageChange_FeeMessage", "morebitne ugodnosti in popusti se lahko ob menjavi paketa izničijo." },
                    { "BobStartIntro", "trenutno je aktiven bob start paket. to pomeni, da je tvoja kartica SIM aktivirana in si prejel 100 enot, ki jih lahko porabiš za klice, SMS sporočila in prenos podatkov v Sloveniji, ne moreš pa opravljati klicev v tujino, klicev na komercialne številke, itd." },
                    { "BobStartActionPart1", "da boš lahko uporabljal vse storitve bob, " },
                    { "BobStartTopupLabel", "napolni bob račun" },
                    { "BobStartActionPart2", " in tako postani predplačnik ali " },
                    { "BobStartContractUrl", "skleni naročniško razmerje" },
                    { "BobStartActionPart3", " in tako postani bob naročnik." }
                }
            },
        };

        /// <summary>
        /// Only "sl", in any casing, passes. Null or whitespace throws ArgumentNullException, other
        /// values throw ArgumentException, and the stored culture stays as it was.
        /// </summary>
        public static void SetActiveCulture(string culture)
        {
            if (string.IsNullOrWhiteSpace(culture))
                throw new ArgumentNullException(nameof(culture));

            // The membership check ignores case. The matching supported entry is stored, and the
            // getters then index Entries with that exact string.
            if (!SupportedCultures.Any(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase)))
                throw new ArgumentException($"Unsupported culture ({culture})", nameof(culture));

            // Any has already shown that a match exists, so First always finds one and returns the
            // listed spelling.
            _selectedCulture = SupportedCultures.First(o => o.Equals(culture, StringComparison.OrdinalIgnoreCase));
        }
        /// <summary>
        /// Like every getter below, this reads the current culture's table by a literal matching
        /// its name and returns the stored text unchanged; there is no fallback when a key is
        /// absent.
        /// </summary>
        public static string EnableEbill { get { return Entries[_selectedCulture]["EnableEbill"]; } }
        public static string EnableEbillHeaderInfoText { get { return Entries[_selectedCulture]["EnableEbillHeaderInfoText"]; } }
        /// <summary>
        /// The amount is fixed inside the text and not taken from any parameter; changing it means
        /// editing this entry.
        /// </summary>
        public static string EnableEbillInfoText { get { return Entries[_selectedCulture]["EnableEbillInfoText"]; } }
        public static string ActivePackageGroupName { get { return Entries[_selectedCulture]["ActivePackageGroupName"]; } }
        /// <summary>
        /// The _PrependText and _AppendText values have no leading or trailing space, so they
        /// supply no separator of their own between themselves and whatever is shown beside them.
        /// </summary>
        public static string BundleFreeIntUnits_PrependText { get { return Entries[_selectedCulture]["BundleFreeIntUnits_PrependText"]; } }
        public static string BundleFreeUnits_PrependText { get { return Entries[_selectedCulture]["BundleFreeUnits_PrependText"]; } }
        public static string BundlePrice_PrependText { get { return Entries[_selectedCulture]["BundlePrice_PrependText"]; } }
        public static string Button_Activate { get { return Entries[_selectedCulture]["Button_Activate"]; } }
        /// <summary>
        /// The stored value keeps two spaces on each side of the word; that padding is part of the
        /// returned string and is lost if the value is trimmed.
        /// </summary>
        public static string Button_Activate_iOS { get { return Entries[_selectedCulture]["Button_Activate_iOS"]; } }
        public static string CallsOnHomeNetwork_AppendText { get { return Entries[_selectedCulture]["CallsOnHomeNetwork_AppendText"]; } }
        public static string CallsOnOtherMobileNetwork_AppendText { get { return Entries[_selectedCulture]["CallsOnOtherMobileNetwork_AppendText"]; } }
        public static string CompareLinkText { get { return Entries[_selectedCulture]["CompareLinkText"]; } }
        public static string DetailsLinkText { get { return Entries[_selectedCulture]["DetailsLinkText"]; } }
        public static string FixedLine { get { return Entries[_selectedCulture]["FixedLine"]; } }
        public static string Internet { get { return Entries[_selectedCulture]["Internet"]; } }
        public static string OtherPackages { get { return Entries[_selectedCulture]["OtherPackages"]; } }
        public static string PackageListAlertHeaderError { get { return Entries[_selectedCulture]["PackageListAlertHeaderError"]; } }
        public static string PackageListAlertServiceError { get { return Entries[_selectedCulture]["PackageListAlertServiceError"]; } }
        public static string PageTitle { get { return Entries[_selectedCulture]["PageTitle"]; } }
        public static string Premium_Line1 { get { return Entries[_selectedCulture]["Premium_Line1"]; } }
        public static string Premium_Line2 { get { return Entries[_selectedCulture]["Premium_Line2"]; } }
        public static string Premium_Line3 { get { return Entries[_selectedCulture]["Premium_Line3"]; } }
        public static string SlidingDetailsTitle { get { return Entries[_selectedCulture]["SlidingDetailsTitle"]; } }
        public static string TariffFreeData_AppendText { get { return Entries[_selectedCulture]["TariffFreeData_AppendText"]; } }
        public static string TariffFreeData_PrependText { get { return Entries[_selectedCulture]["TariffFreeData_PrependText"]; } }
        public static string TariffFreeMessages_AppendText { get { return Entries[_selectedCulture]["TariffFreeMessages_AppendText"]; } }
        public static string TariffFreeMinutes_AppendText { get { return Entries[_selectedCulture]["TariffFreeMinutes_AppendText"]; } }
        public static string TariffFreeMinutes_PrependText { get { return Entries[_selectedCulture]["TariffFreeMinutes_PrependText"]; } }
        public static string TariffFreeMessages_PrependText { get { return Entries[_selectedCulture]["TariffFreeMessages_PrependText"]; } }
        public static string Tv { get { return Entries[_selectedCulture]["Tv"]; } }
        public static string SelectedBillType { get { return Entries[_selectedCulture]["SelectedBillType"]; } }
        public static string NoPackagesLabel { get { return Entries[_selectedCulture]["NoPackagesLabel"]; } }
        public static string BundleChange { get { return Entries[_selectedCulture]["BundleChange"]; } }
        public static string RegularDataPrependText { get { return Entries[_selectedCulture]["RegularDataPrependText"]; } }
        public static string RegularCallsPrependText { get { return Entries[_selectedCulture]["RegularCallsPrependText"]; } }
        public static string NoData { get { return Entries[_selectedCulture]["NoData"]; } }
        public static string MigrationFeeError { get { return Entries[_selectedCulture]["MigrationFeeError"]; } }
        public static string TariffFreeData_BundlePrependText { get { return Entries[_selectedCulture]["TariffFreeData_BundlePrependText"]; } }
        /// <summary>
        /// A template with one {0} placeholder, returned unformatted; string.Format without an
        /// argument for it throws FormatException.
        /// </summary>
        public static string PackageChange_FeeInfo { get { return Entries[_selectedCulture]["PackageChange_FeeInfo"]; } }
        public static string PackageChange_FeeMessage { get { return Entries[_selectedCulture]["PackageChange_FeeMessage"]; } }
        /// <summary>
        /// A long paragraph stored whole; unlike the pieces that follow, it has no placeholders and
        /// no significant edge spaces.
        /// </summary>
        public static string BobStartIntro { get { return Entries[_selectedCulture]["BobStartIntro"]; } }
        /// <summary>
        /// BobStartActionPart1, BobStartTopupLabel, BobStartActionPart2, BobStartContractUrl and
        /// BobStartActionPart3 are stored in that order, and their edge spaces line up for joining
        /// in that sequence. Part1 ends with ", ", Part2 is padded on both sides, and Part3 starts
        /// with a space, while the two label pieces have none. Trimming any part runs words
        /// together.
        /// </summary>
        public static string BobStartActionPart1 { get { return Entries[_selectedCulture]["BobStartActionPart1"]; } }
        public static string BobStartTopupLabel { get { return Entries[_selectedCulture]["BobStartTopupLabel"]; } }
        public static string BobStartActionPart2 { get { return Entries[_selectedCulture]["BobStartActionPart2"]; } }
        /// <summary>
        /// Holds a short phrase, not an address.
        /// </summary>
        public static string BobStartContractUrl { get { return Entries[_selectedCulture]["BobStartContractUrl"]; } }
        /// <summary>
        /// The key must exist in the "sl" table, the only culture the class holds.
        /// </summary>
        public static string BobStartActionPart3 { get { return Entries[_selectedCulture]["BobStartActionPart3"]; } }
    }
}
