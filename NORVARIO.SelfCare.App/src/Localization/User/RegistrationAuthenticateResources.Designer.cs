namespace NORVARIO.SelfCare.App.Localization.User
{
   /// <remarks />
   public class RegistrationAuthenticateResources
   {
      private static string _selectedCulture = "sl";
      private static readonly string[] SupportedCultures = new string[] { "sl"};
      private static readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> Entries =
      new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>{{ "sl", new System.Collections.Generic.Dictionary<string, string>{{ "ButtonNext", "naprej" },{ "ButtonSend", "pošlji" },{ "LabelFixedDetails1", "uporabniško ime in geslo sta napisana na pismu dobrodošlice, ki si ga prejel poleg pogodbe." },{ "LabelFixedDetails2", "uporabniško ime in geslo za registracijo v moj bob sta napisana na pismu dobrodošlice, ki si ga prejel poleg pogodbe. pri vpisu bodi pozoren na male in velike znake." },{ "LabelMobileDetails1", "na mobilni telefon boš preko sporočila SMS prejel kodo, ki omogoča nadaljevanje registracije." },{ "LabelMobileDetails2", "tvojo mobilno telefonsko številko vpiši v obliki 068123456." },{ "LabelMobileDetails3", "vpiši kodo, ki si jo prejel preko SMS sporočila na tvojo mobilno telefonsko številko." },{ "LabelMobileDetails3Puk", "v izbranem paketu prejem SMS kode ni mogoč, zato vpiši PUK kodo, ki si jo prejel skupaj s tvojo SIM kartico." },{ "LabelMobileDetails4", "varnostno SMS kodo lahko izklopiš v nastavitvah aplikacije" },{ "MobileNumber", "telefonska številka" },{ "Password", "geslo" },{ "SMSCode", "SMS koda" },{ "Username", "uporabniško ime" },{ "ButtonRepeatSms", "ponovi SMS" }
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

      /// <summary>Looks for a localized string similar to "naprej".</summary>>
      public static string ButtonNext
      {
         get
         {
            return Entries[_selectedCulture]["ButtonNext"];
         }
      }

      /// <summary>Looks for a localized string similar to "pošlji".</summary>>
      public static string ButtonSend
      {
         get
         {
            return Entries[_selectedCulture]["ButtonSend"];
         }
      }

      /// <summary>Looks for a localized string similar to "uporabniško ime in geslo sta napisana na pismu dobrodošlice, ki si ga prejel poleg pogodbe.".</summary>>
      public static string LabelFixedDetails1
      {
         get
         {
            return Entries[_selectedCulture]["LabelFixedDetails1"];
         }
      }

      /// <summary>Looks for a localized string similar to "uporabniško ime in geslo za registracijo v moj bob sta napisana na pismu dobrodošlice, ki si ga prejel poleg pogodbe. pri vpisu bodi pozoren na male in velike znake.".</summary>>
      public static string LabelFixedDetails2
      {
         get
         {
            return Entries[_selectedCulture]["LabelFixedDetails2"];
         }
      }

      /// <summary>Looks for a localized string similar to "na mobilni telefon boš preko sporočila SMS prejel kodo, ki omogoča nadaljevanje registracije.".</summary>>
      public static string LabelMobileDetails1
      {
         get
         {
            return Entries[_selectedCulture]["LabelMobileDetails1"];
         }
      }

      /// <summary>Looks for a localized string similar to "tvojo mobilno telefonsko številko vpiši v obliki 068123456.".</summary>>
      public static string LabelMobileDetails2
      {
         get
         {
            return Entries[_selectedCulture]["LabelMobileDetails2"];
         }
      }

      /// <summary>Looks for a localized string similar to "vpiši kodo, ki si jo prejel preko SMS sporočila na tvojo mobilno telefonsko številko.".</summary>>
      public static string LabelMobileDetails3
      {
         get
         {
            return Entries[_selectedCulture]["LabelMobileDetails3"];
         }
      }

      /// <summary>Looks for a localized string similar to "v izbranem paketu prejem SMS kode ni mogoč, zato vpiši PUK kodo, ki si jo prejel skupaj s tvojo SIM kartico.".</summary>>
      public static string LabelMobileDetails3Puk
      {
         get
         {
            return Entries[_selectedCulture]["LabelMobileDetails3Puk"];
         }
      }

      /// <summary>Looks for a localized string similar to "varnostno SMS kodo lahko izklopiš v nastavitvah aplikacije".</summary>>
      public static string LabelMobileDetails4
      {
         get
         {
            return Entries[_selectedCulture]["LabelMobileDetails4"];
         }
      }

      /// <summary>Looks for a localized string similar to "telefonska številka".</summary>>
      public static string MobileNumber
      {
         get
         {
            return Entries[_selectedCulture]["MobileNumber"];
         }
      }

      /// <summary>Looks for a localized string similar to "geslo".</summary>>
      public static string Password
      {
         get
         {
            return Entries[_selectedCulture]["Password"];
         }
      }

      /// <summary>Looks for a localized string similar to "SMS koda".</summary>>
      public static string SMSCode
      {
         get
         {
            return Entries[_selectedCulture]["SMSCode"];
         }
      }

      /// <summary>Looks for a localized string similar to "uporabniško ime".</summary>>
      public static string Username
      {
         get
         {
            return Entries[_selectedCulture]["Username"];
         }
      }

      /// <summary>Looks for a localized string similar to "ponovi SMS".</summary>>
      public static string ButtonRepeatSms
      {
         get
         {
            return Entries[_selectedCulture]["ButtonRepeatSms"];
         }
      }
   }
}
