namespace NORVARIO.SelfCare.App.Localization.User
{
   /// <remarks />
   public class PreferencesResources
   {
      private static string _selectedCulture = "sl";
      private static readonly string[] SupportedCultures = new string[] { "sl"};
      private static readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> Entries =
      new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>{{ "sl", new System.Collections.Generic.Dictionary<string, string>{{ "BiometricsFingerprintLabel", "poenostavi si vpis v mobilno aplikacijo moj bob s pomočjo prstnega odtisa." },{ "BiometricsFaceIdLabel", "poenostavi si vpis v mobilno aplikacijo moj bob s pomočjo prepoznave Face ID" },{ "BiometricsFingerprintHeader", "vpis s prstnim odtisom" },{ "BiometricsFaceIdHeader", "vpis s Face ID" },{ "BiometricsHeader", "biometrična prijava" },{ "EditProfileOption", "uporabniški podatki" },{ "UserPassword", "uporabniško geslo" },{ "ApplicationSettings", "nastavitve aplikacije" },{ "SecuritySMSCode", "varnostna SMS koda" },{ "AutoNetworkLogin", "samodejna prijava preko omrežja" },{ "AboutApplication", "o aplikaciji" },{ "SpecialApplicationTerms", "posebni pogoji aplikacije" },{ "AppTheme", "tema aplikacije" },{ "RestartAppThemeDialog", "ali si prepričan, da želiš zamenjati temo? aplikacija se bo pri tem ponovno zagnala." },{ "AppVersion", "različica aplikacije" }
}}};

      /// <summary>Set a culture for localization</summary>
      /// <param name="culture">The culture.</param>
      public static void SetActiveCulture(string culture)
      {
         if (string.IsNullOrWhiteSpace(culture))
            throw new System.ArgumentNullException(nameof(culture));

         if (!System.Linq.Enumerable.Any(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase)))
            throw new System.ArgumentException($"Unsupported culture ("+culture+")", nameof(culture));

         _selectedCulture = System.Linq.Enumerable.First(SupportedCultures, o => o.Equals(culture, System.StringComparison.OrdinalIgnoreCase));
      }

      /// <summary>Looks for a localized string similar to "poenostavi si vpis v mobilno aplikacijo moj bob s pomočjo prstnega odtisa.".</summary>>
      public static string BiometricsFingerprintLabel
      {
         get
         {
            return Entries[_selectedCulture]["BiometricsFingerprintLabel"];
         }
      }

      /// <summary>Looks for a localized string similar to "poenostavi si vpis v mobilno aplikacijo moj bob s pomočjo prepoznave Face ID".</summary>>
      public static string BiometricsFaceIdLabel
      {
         get
         {
            return Entries[_selectedCulture]["BiometricsFaceIdLabel"];
         }
      }

      /// <summary>Looks for a localized string similar to "biometrična prijava".</summary>>
      public static string BiometricsHeader
      {
         get
         {
            return Entries[_selectedCulture]["BiometricsHeader"];
         }
      }

      /// <summary>Looks for a localized string similar to "vpis s prstnim odtisom".</summary>>
      public static string BiometricsFingerprintHeader
      {
         get
         {
            return Entries[_selectedCulture]["BiometricsFingerprintHeader"];
         }
      }

      /// <summary>Looks for a localized string similar to "vpis s Face ID".</summary>>
      public static string BiometricsFaceIdHeader
      {
         get
         {
            return Entries[_selectedCulture]["BiometricsFaceIdHeader"];
         }
      }

      /// <summary>Looks for a localized string similar to "uporabniški podatki".</summary>>
      public static string EditProfileOption
      {
         get
         {
            return Entries[_selectedCulture]["EditProfileOption"];
         }
      }

      /// <summary>Looks for a localized string similar to "uporabniško geslo".</summary>>
      public static string UserPassword
      {
         get
         {
            return Entries[_selectedCulture]["UserPassword"];
         }
      }

      /// <summary>Looks for a localized string similar to "nastavitve aplikacije".</summary>>
      public static string ApplicationSettings
      {
         get
         {
            return Entries[_selectedCulture]["ApplicationSettings"];
         }
      }

      /// <summary>Looks for a localized string similar to "varnostna SMS koda".</summary>>
      public static string SecuritySMSCode
      {
         get
         {
            return Entries[_selectedCulture]["SecuritySMSCode"];
         }
      }

      /// <summary>Looks for a localized string similar to "samodejna prijava preko omrežja".</summary>>
      public static string AutoNetworkLogin
      {
         get
         {
            return Entries[_selectedCulture]["AutoNetworkLogin"];
         }
      }

      /// <summary>Looks for a localized string similar to "o aplikaciji".</summary>>
      public static string AboutApplication
      {
         get
         {
            return Entries[_selectedCulture]["AboutApplication"];
         }
      }

      /// <summary>Looks for a localized string similar to "posebni pogoji aplikacije".</summary>>
      public static string SpecialApplicationTerms
      {
         get
         {
            return Entries[_selectedCulture]["SpecialApplicationTerms"];
         }
      }

      /// <summary>Looks for a localized string similar to "tema aplikacije".</summary>>
      public static string AppTheme
      {
         get
         {
            return Entries[_selectedCulture]["AppTheme"];
         }
      }

      /// <summary>Looks for a localized string similar to "ali si prepričan, da želiš zamenjati temo? aplikacija se bo pri tem ponovno zagnala.".</summary>>
      public static string RestartAppThemeDialog
      {
         get
         {
            return Entries[_selectedCulture]["RestartAppThemeDialog"];
         }
      }

      /// <summary>Looks for a localized string similar to "različica aplikacije".</summary>>
      public static string AppVersion
      {
         get
         {
            return Entries[_selectedCulture]["AppVersion"];
         }
      }
   }
}
