namespace NORVARIO.SelfCare.App.Localization.User
{
   /// <remarks />
   public class EditProfileResources
   {
      private static string _selectedCulture = "sl";
      private static readonly string[] SupportedCultures = new string[] { "sl"};
      private static readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> Entries =
      new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>{{ "sl", new System.Collections.Generic.Dictionary<string, string>{{ "UserName", "uporabniško ime:" },{ "UserType", "vrsta uporabnika:" },{ "FirstName", "ime" },{ "LastName", "priimek" },{ "Gender", "spol:" },{ "GenderMale", "moški" },{ "GenderFemale", "ženska" },{ "ChangeProfileDialog", "ali si prepričan, da želiš spremeniti podatke?" },{ "PlaceOfBirthError", "pri shranjevanju podatka o kraju rojstva je prišlo do napake.\ndrugi uporabniški podatki so bili uspešno shranjeni." },{ "ChangeProfileSuccess", "sprememba je bila uspešno izvedena." },{ "InvalidGender", "neveljaven spol." },{ "RolesAndPermissions", "uporabniška vloga in nivo dostopa:" },{ "PlaceOfBirth", "kraj rojstva" }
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

      /// <summary>Looks for a localized string similar to "uporabniško ime:".</summary>>
      public static string UserName
      {
         get
         {
            return Entries[_selectedCulture]["UserName"];
         }
      }

      /// <summary>Looks for a localized string similar to "vrsta uporabnika:".</summary>>
      public static string UserType
      {
         get
         {
            return Entries[_selectedCulture]["UserType"];
         }
      }

      /// <summary>Looks for a localized string similar to "ime".</summary>>
      public static string FirstName
      {
         get
         {
            return Entries[_selectedCulture]["FirstName"];
         }
      }

      /// <summary>Looks for a localized string similar to "priimek".</summary>>
      public static string LastName
      {
         get
         {
            return Entries[_selectedCulture]["LastName"];
         }
      }

      /// <summary>Looks for a localized string similar to "spol:".</summary>>
      public static string Gender
      {
         get
         {
            return Entries[_selectedCulture]["Gender"];
         }
      }

      /// <summary>Looks for a localized string similar to "moški".</summary>>
      public static string GenderMale
      {
         get
         {
            return Entries[_selectedCulture]["GenderMale"];
         }
      }

      /// <summary>Looks for a localized string similar to "ženska".</summary>>
      public static string GenderFemale
      {
         get
         {
            return Entries[_selectedCulture]["GenderFemale"];
         }
      }

      /// <summary>Looks for a localized string similar to "ali si prepričan, da želiš spremeniti podatke?".</summary>>
      public static string ChangeProfileDialog
      {
         get
         {
            return Entries[_selectedCulture]["ChangeProfileDialog"];
         }
      }

      /// <summary>Looks for a localized string similar to "pri shranjevanju podatka o kraju rojstva je prišlo do napake.
      /// drugi uporabniški podatki so bili uspešno shranjeni.".</summary>>
      public static string PlaceOfBirthError
      {
         get
         {
            return Entries[_selectedCulture]["PlaceOfBirthError"];
         }
      }

      /// <summary>Looks for a localized string similar to "sprememba je bila uspešno izvedena.".</summary>>
      public static string ChangeProfileSuccess
      {
         get
         {
            return Entries[_selectedCulture]["ChangeProfileSuccess"];
         }
      }

      /// <summary>Looks for a localized string similar to "neveljaven spol.".</summary>>
      public static string InvalidGender
      {
         get
         {
            return Entries[_selectedCulture]["InvalidGender"];
         }
      }

      /// <summary>Looks for a localized string similar to "uporabniška vloga in nivo dostopa:".</summary>>
      public static string RolesAndPermissions
      {
         get
         {
            return Entries[_selectedCulture]["RolesAndPermissions"];
         }
      }

      /// <summary>Looks for a localized string similar to "kraj rojstva".</summary>>
      public static string PlaceOfBirth
      {
         get
         {
            return Entries[_selectedCulture]["PlaceOfBirth"];
         }
      }
   }
}
