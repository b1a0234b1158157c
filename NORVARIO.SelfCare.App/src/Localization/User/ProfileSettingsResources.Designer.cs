namespace NORVARIO.SelfCare.App.Localization.User
{
   /// <remarks />
   public class ProfileSettingsResources
   {
      private static string _selectedCulture = "sl";
      private static readonly string[] SupportedCultures = new string[] { "sl"};
      private static readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> Entries =
      new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>{{ "sl", new System.Collections.Generic.Dictionary<string, string>{{ "AccessSettings", "nastavitve dostopa" },{ "ProfileSettingLabel2", "kontaktne nastavitve" },{ "EditAddressOption", "fizični naslovi" },{ "EditEmailOption", "elektronski naslovi" },{ "ProfileSettingsLabel3", "izbris profila" }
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

      /// <summary>Looks for a localized string similar to "nastavitve dostopa".</summary>>
      public static string AccessSettings
      {
         get
         {
            return Entries[_selectedCulture]["AccessSettings"];
         }
      }

      /// <summary>Looks for a localized string similar to "kontaktne nastavitve".</summary>>
      public static string ProfileSettingLabel2
      {
         get
         {
            return Entries[_selectedCulture]["ProfileSettingLabel2"];
         }
      }

      /// <summary>Looks for a localized string similar to "fizični naslovi".</summary>>
      public static string EditAddressOption
      {
         get
         {
            return Entries[_selectedCulture]["EditAddressOption"];
         }
      }

      /// <summary>Looks for a localized string similar to "elektronski naslovi".</summary>>
      public static string EditEmailOption
      {
         get
         {
            return Entries[_selectedCulture]["EditEmailOption"];
         }
      }

      /// <summary>Looks for a localized string similar to "izbris profila".</summary>>
      public static string ProfileSettingsLabel3
      {
         get
         {
            return Entries[_selectedCulture]["ProfileSettingsLabel3"];
         }
      }
   }
}
