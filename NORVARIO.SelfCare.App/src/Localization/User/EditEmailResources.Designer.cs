namespace NORVARIO.SelfCare.App.Localization.User
{
   /// <remarks />
   public class EditEmailResources
   {
      private static string _selectedCulture = "sl";
      private static readonly string[] SupportedCultures = new string[] { "sl"};
      private static readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> Entries =
      new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>{{ "sl", new System.Collections.Generic.Dictionary<string, string>{{ "ChangeEmailDialog", "ali ste prepričani, da želite spremeniti elektronski naslov?" },{ "UserIsNotAllowed", "nimate ustreznih dovoljenj za izvedbo operacije." },{ "InvalidEmailType", "neveljaven tip elektronskega naslova." },{ "OrderInProgress", "pri izvedbi spremembe je prišlo do napake. sprememba je že v teku." },{ "InvoiceEmail", "e-naslov za prejemanje računov:" },{ "SubscriberEmail", "e-naslov naročnika:" },{ "UserEmail", "e-naslov uporabnika:" },{ "SubscriberAndBillEmailShort", "e-naslov naročnika in za prejemanje računov:" }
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

      /// <summary>Looks for a localized string similar to "ali ste prepričani, da želite spremeniti elektronski naslov?".</summary>>
      public static string ChangeEmailDialog
      {
         get
         {
            return Entries[_selectedCulture]["ChangeEmailDialog"];
         }
      }

      /// <summary>Looks for a localized string similar to "nimate ustreznih dovoljenj za izvedbo operacije.".</summary>>
      public static string UserIsNotAllowed
      {
         get
         {
            return Entries[_selectedCulture]["UserIsNotAllowed"];
         }
      }

      /// <summary>Looks for a localized string similar to "neveljaven tip elektronskega naslova.".</summary>>
      public static string InvalidEmailType
      {
         get
         {
            return Entries[_selectedCulture]["InvalidEmailType"];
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

      /// <summary>Looks for a localized string similar to "e-naslov za prejemanje računov:".</summary>>
      public static string InvoiceEmail
      {
         get
         {
            return Entries[_selectedCulture]["InvoiceEmail"];
         }
      }

      /// <summary>Looks for a localized string similar to "e-naslov naročnika:".</summary>>
      public static string SubscriberEmail
      {
         get
         {
            return Entries[_selectedCulture]["SubscriberEmail"];
         }
      }

      /// <summary>Looks for a localized string similar to "e-naslov uporabnika:".</summary>>
      public static string UserEmail
      {
         get
         {
            return Entries[_selectedCulture]["UserEmail"];
         }
      }

      /// <summary>Looks for a localized string similar to "e-naslov naročnika in za prejemanje računov:".</summary>>
      public static string SubscriberAndBillEmailShort
      {
         get
         {
            return Entries[_selectedCulture]["SubscriberAndBillEmailShort"];
         }
      }
   }
}
