namespace NORVARIO.SelfCare.App.Localization.User
{
   /// <remarks />
   public class EmailVerificationResources
   {
      private static string _selectedCulture = "sl";
      private static readonly string[] SupportedCultures = new string[] { "sl"};
      private static readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> Entries =
      new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>{{ "sl", new System.Collections.Generic.Dictionary<string, string>{{ "EmailNotVerified", "tvoj elektronski naslov še ni potrjen.\nprosimo, potrdi tvoj elektronski naslov." },{ "EmailPlaceholder", "e-mail" },{ "UserIsNotAllowed", "nimaš ustreznih dovoljenj za izvedbo operacije." },{ "OrderInProgress", "pri izvedbi spremembe je prišlo do napake. sprememba je že v teku." },{ "VerificationEmailSuccess", "zahteva za ponovno pošiljanje e-pošte je bila uspešno izvedena." },{ "VerificationEmailDialog", "ali si prepričan, da želiš ponovno prejeti e-pošto za potrjevanje naslova?" }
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

      /// <summary>Looks for a localized string similar to "tvoj elektronski naslov še ni potrjen.
      /// prosimo, potrdi tvoj elektronski naslov.".</summary>>
      public static string EmailNotVerified
      {
         get
         {
            return Entries[_selectedCulture]["EmailNotVerified"];
         }
      }

      /// <summary>Looks for a localized string similar to "e-mail".</summary>>
      public static string EmailPlaceholder
      {
         get
         {
            return Entries[_selectedCulture]["EmailPlaceholder"];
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

      /// <summary>Looks for a localized string similar to "pri izvedbi spremembe je prišlo do napake. sprememba je že v teku.".</summary>>
      public static string OrderInProgress
      {
         get
         {
            return Entries[_selectedCulture]["OrderInProgress"];
         }
      }

      /// <summary>Looks for a localized string similar to "zahteva za ponovno pošiljanje e-pošte je bila uspešno izvedena.".</summary>>
      public static string VerificationEmailSuccess
      {
         get
         {
            return Entries[_selectedCulture]["VerificationEmailSuccess"];
         }
      }

      /// <summary>Looks for a localized string similar to "ali si prepričan, da želiš ponovno prejeti e-pošto za potrjevanje naslova?".</summary>>
      public static string VerificationEmailDialog
      {
         get
         {
            return Entries[_selectedCulture]["VerificationEmailDialog"];
         }
      }
   }
}
