namespace NORVARIO.SelfCare.App.Localization.User
{
   /// <remarks />
   public class EditAddressResources
   {
      private static string _selectedCulture = "sl";
      private static readonly string[] SupportedCultures = new string[] { "sl"};
      private static readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> Entries =
      new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>{{ "sl", new System.Collections.Generic.Dictionary<string, string>{{ "AddressTypePersonal", "fizični" },{ "AddressTypeBussines", "poslovni" },{ "StreetName", "ulica:" },{ "HouseNumber", "hišna številka:" },{ "PostCode", "poštna številka:" },{ "City", "kraj:" },{ "ChangeAddressDialog", "ali si prepričani, da želiš spremeniti naslov?" },{ "UserIsNotAllowed", "nimaš ustreznih dovoljenj za izvedbo operacije." },{ "AddressType", "tip naslova:" }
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

      /// <summary>Looks for a localized string similar to "fizični".</summary>>
      public static string AddressTypePersonal
      {
         get
         {
            return Entries[_selectedCulture]["AddressTypePersonal"];
         }
      }

      /// <summary>Looks for a localized string similar to "poslovni".</summary>>
      public static string AddressTypeBussines
      {
         get
         {
            return Entries[_selectedCulture]["AddressTypeBussines"];
         }
      }

      /// <summary>Looks for a localized string similar to "ulica:".</summary>>
      public static string StreetName
      {
         get
         {
            return Entries[_selectedCulture]["StreetName"];
         }
      }

      /// <summary>Looks for a localized string similar to "hišna številka:".</summary>>
      public static string HouseNumber
      {
         get
         {
            return Entries[_selectedCulture]["HouseNumber"];
         }
      }

      /// <summary>Looks for a localized string similar to "poštna številka:".</summary>>
      public static string PostCode
      {
         get
         {
            return Entries[_selectedCulture]["PostCode"];
         }
      }

      /// <summary>Looks for a localized string similar to "kraj:".</summary>>
      public static string City
      {
         get
         {
            return Entries[_selectedCulture]["City"];
         }
      }

      /// <summary>Looks for a localized string similar to "ali si prepričani, da želiš spremeniti naslov?".</summary>>
      public static string ChangeAddressDialog
      {
         get
         {
            return Entries[_selectedCulture]["ChangeAddressDialog"];
         }
      }

      /// <summary>Looks for a localized string similar to "nimaš ustreznih dovoljenj za izvedbo operacije.".</summary>>
      public static string UserIsNotAllowed
      {
         get
         {
            return Entries[_selectedCulture]["UserIsNotAllowed"];
         }
      }

      /// <summary>Looks for a localized string similar to "tip naslova:".</summary>>
      public static string AddressType
      {
         get
         {
            return Entries[_selectedCulture]["AddressType"];
         }
      }
   }
}
