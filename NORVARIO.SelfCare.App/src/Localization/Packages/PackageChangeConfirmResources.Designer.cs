namespace NORVARIO.SelfCare.App.Localization.Packages {
    using System;
    using System.Collections.Generic;
    using System.Linq;


    /// <summary>
    ///  Returns translated strings for the specified culture.
    /// </summary>
    public class PackageChangeConfirmResources {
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

		 public static string PackageTo => Entries[_selectedCulture]["PackageTo"];
		 public static string PackageChange => Entries[_selectedCulture]["PackageChange"];
		 public static string MigrationFee_AreYouSurePackage => Entries[_selectedCulture]["MigrationFee_AreYouSurePackage"];
		 public static string MigrationFee_AreYouSureBundleActivate => Entries[_selectedCulture]["MigrationFee_AreYouSureBundleActivate"];
		 public static string MigrationFee_AreYouSureBundleDeactivate => Entries[_selectedCulture]["MigrationFee_AreYouSureBundleDeactivate"];
		 public static string Postpaid => Entries[_selectedCulture]["Postpaid"];
		 public static string Error_NoPackageId => Entries[_selectedCulture]["Error_NoPackageId"];
		 public static string MigrationFee_BundleActivationPrice => Entries[_selectedCulture]["MigrationFee_BundleActivationPrice"];
		 public static string MigrationFee_RequiredFee => Entries[_selectedCulture]["MigrationFee_RequiredFee"];
		 public static string PackageChangeConsent => Entries[_selectedCulture]["PackageChangeConsent"];

		#endregion

		#region Constants

		private static string _selectedCulture = "sl";
        private static readonly string[] SupportedCultures = new string[] {
        			"sl"
        		};

        private static readonly Dictionary<string, Dictionary<string, string>> Entries = new Dictionary<string, Dictionary<string, string>>() {
  {@"sl" , new Dictionary<string, string>() {
    {@"PackageTo" , @"paket v"},
    {@"PackageChange" , @"sprememba paketa"},
    {@"MigrationFee_AreYouSurePackage" , @"si prepričan, da želiš spremeniti"},
    {@"MigrationFee_AreYouSureBundleActivate" , @"si prepričan, da želiš spremeniti zakup enot v "},
    {@"MigrationFee_AreYouSureBundleDeactivate" , @"si prepričan, da želiš izklopiti zakup enot?"},
    {@"Postpaid" , @"naročniški"},
    {@"Error_NoPackageId" , @"prišlo je do napake. informacij o paketu ni na voljo."},
    {@"MigrationFee_BundleActivationPrice" , @"mesečni zakup paketa {0} znaša {1}. enote so veljavne 30 dni."},
    {@"MigrationFee_RequiredFee" , @"minimalno zahtevano stanje na računu za vklop paketa: {0}."},
    {@"PackageChangeConsent" , @"z vklopom se tudi strinjaš, da bob začne izvajati storitve pred 14-dnevnim odstopnim rokom, s čimer izgubiš pravico do odstopa od vklopa opcije ter si v primeru odstopa dolžen plačati sorazmerni del za že opravljene storitve."},
   }
  },
};
		#endregion
		#endregion
    }
}
