namespace NORVARIO.SelfCare.App.Localization.User
{
   /// <remarks />
   public class LoginResources
   {
      private static string _selectedCulture = "sl";
      private static readonly string[] SupportedCultures = new string[] { "sl"};
      private static readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> Entries =
      new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>{{ "sl", new System.Collections.Generic.Dictionary<string, string>{{ "ButtonLogin", "prijava" },{ "ButtonPasswordReset", "pozabljeno geslo" },{ "ButtonRegistration", "registracija" },{ "LabelKeepAlive", "zapomni si me" },{ "LabelTopNotification", "za prijavo je potrebno uporabiti obstoječe bob uporabniško ime in geslo." },{ "LoginAlertBodyAutologinError", "samodejna prijava ni bila uspešna zaradi napačnega uporabniškega imena ali gesla." },{ "LoginAlertBodyWrongCredentials", "uporabniško ime ali geslo ni pravilno" },{ "LoginAlertHeaderError", "napaka pri prijavi" },{ "TextPasswordPlaceholder", "geslo" },{ "TextUsernamePlaceholder", "uporabniško ime ali telefonska številka" },{ "PasswordChangeRequiredDialogText", "zahtevana menjava gesla" },{ "PasswordChangeRequiredDisclaimer", "za nadaljevanje uporabe aplikacije je potrebna menjava gesla. prosimo, vnesi novo geslo." },{ "WeakPasswordChangeRequiredDisclaimer", "varnost tvojega profila in osebnih podatkov nam veliko pomeni. za boljšo zaščito tvojega uporabniškega profila te prosimo, da spremeniš svoje geslo. (dolžina naj bo vsaj 8 znakov, potrebna je uporaba vsaj ene velike črke, ene številke in enega znaka (pika, poševnica, pomišljaj, …)." }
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

      /// <summary>Looks for a localized string similar to "prijava".</summary>>
      public static string ButtonLogin
      {
         get
         {
            return Entries[_selectedCulture]["ButtonLogin"];
         }
      }

      /// <summary>Looks for a localized string similar to "pozabljeno geslo".</summary>>
      public static string ButtonPasswordReset
      {
         get
         {
            return Entries[_selectedCulture]["ButtonPasswordReset"];
         }
      }

      /// <summary>Looks for a localized string similar to "registracija".</summary>>
      public static string ButtonRegistration
      {
         get
         {
            return Entries[_selectedCulture]["ButtonRegistration"];
         }
      }

      /// <summary>Looks for a localized string similar to "zapomni si me".</summary>>
      public static string LabelKeepAlive
      {
         get
         {
            return Entries[_selectedCulture]["LabelKeepAlive"];
         }
      }

      /// <summary>Looks for a localized string similar to "za prijavo je potrebno uporabiti obstoječe bob uporabniško ime in geslo.".</summary>>
      public static string LabelTopNotification
      {
         get
         {
            return Entries[_selectedCulture]["LabelTopNotification"];
         }
      }

      /// <summary>Looks for a localized string similar to "samodejna prijava ni bila uspešna zaradi napačnega uporabniškega imena ali gesla.".</summary>>
      public static string LoginAlertBodyAutologinError
      {
         get
         {
            return Entries[_selectedCulture]["LoginAlertBodyAutologinError"];
         }
      }

      /// <summary>Looks for a localized string similar to "uporabniško ime ali geslo ni pravilno".</summary>>
      public static string LoginAlertBodyWrongCredentials
      {
         get
         {
            return Entries[_selectedCulture]["LoginAlertBodyWrongCredentials"];
         }
      }

      /// <summary>Looks for a localized string similar to "napaka pri prijavi".</summary>>
      public static string LoginAlertHeaderError
      {
         get
         {
            return Entries[_selectedCulture]["LoginAlertHeaderError"];
         }
      }

      /// <summary>Looks for a localized string similar to "geslo".</summary>>
      public static string TextPasswordPlaceholder
      {
         get
         {
            return Entries[_selectedCulture]["TextPasswordPlaceholder"];
         }
      }

      /// <summary>Looks for a localized string similar to "uporabniško ime ali telefonska številka".</summary>>
      public static string TextUsernamePlaceholder
      {
         get
         {
            return Entries[_selectedCulture]["TextUsernamePlaceholder"];
         }
      }

      /// <summary>Looks for a localized string similar to "zahtevana menjava gesla".</summary>>
      public static string PasswordChangeRequiredDialogText
      {
         get
         {
            return Entries[_selectedCulture]["PasswordChangeRequiredDialogText"];
         }
      }

      /// <summary>Looks for a localized string similar to "za nadaljevanje uporabe aplikacije je potrebna menjava gesla. prosimo, vnesi novo geslo.".</summary>>
      public static string PasswordChangeRequiredDisclaimer
      {
         get
         {
            return Entries[_selectedCulture]["PasswordChangeRequiredDisclaimer"];
         }
      }

      /// <summary>Looks for a localized string similar to "varnost tvojega profila in osebnih podatkov nam veliko pomeni. za boljšo zaščito tvojega uporabniškega profila te prosimo, da spremeniš svoje geslo. (dolžina naj bo vsaj 8 znakov, potrebna je uporaba vsaj ene velike črke, ene številke in enega znaka (pika, poševnica, pomišljaj, …).".</summary>>
      public static string WeakPasswordChangeRequiredDisclaimer
      {
         get
         {
            return Entries[_selectedCulture]["WeakPasswordChangeRequiredDisclaimer"];
         }
      }
   }
}
