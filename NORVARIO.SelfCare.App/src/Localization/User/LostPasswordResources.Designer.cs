namespace NORVARIO.SelfCare.App.Localization.User
{
   /// <remarks />
   public class LostPasswordResources
   {
      private static string _selectedCulture = "sl";
      private static readonly string[] SupportedCultures = new string[] { "sl"};
      private static readonly System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> Entries =
      new System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>>{{ "sl", new System.Collections.Generic.Dictionary<string, string>{{ "PageOneTitle", "pozabljeno geslo" },{ "PageTwoTitle", "pozabljeno geslo" },{ "UsernameEntryLabel", "uporabniško ime ali telefonska številka" },{ "SendCodeButton", "posredujte mi kodo" },{ "ChangePasswordButton", "shrani in me prijavi" },{ "PageOneLabel", "če si pozabil svoje geslo, ga lahko ponastaviš tako, da slediš spodnjemu postopku." },{ "PageTwoLabel", "vpiši začasno geslo, ki si ga prejel v SMS sporočilu ali po elektronski pošti." },{ "PageTwoLabel2", "izberi si tvoje novo geslo, ki ga boš v prihodnje uporabljal za prijavo." },{ "NewPassword", "novo geslo" },{ "NewPasswordConfirm", "potrdi novo geslo" },{ "TempPassword", "začasno geslo" },{ "ErrorWrongSmsVerificationCode", "začasno geslo ni pravilno." },{ "ErrorSmsCodeExpired", "začasno geslo je poteklo." },{ "ErrorLengthError", "novo geslo mora biti dolgo med 8 in 64 znaki." },{ "AtleastOneUpercaseLetter", "geslo mora vsebovati vsaj eno veliko črko." },{ "AtleastOneNumber", "geslo mora vsebovati vsaj eno številko." },{ "AtleastOneSpecialCharacter", "geslo mora vsebovati vsaj en znak." },{ "ErrorInvalidCharacters", "novo geslo vsebuje neveljavne znake." },{ "ErrorUsernameDoesNotExist", "uporabniško ime ne obstaja." },{ "ErrorPhoneNumberDoesNotExist", "številka ne obstaja." },{ "ErrorUserTypeNotAllowed", "vpisati morate veljavno bob številko." },{ "PasswordChangeSuccess", "geslo je bilo uspešno spremenjeno." },{ "ContinueButton", "nadaljuj" },{ "NonMatchingPassword", "gesli se ne ujemata." }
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

      /// <summary>Looks for a localized string similar to "pozabljeno geslo".</summary>>
      public static string PageOneTitle
      {
         get
         {
            return Entries[_selectedCulture]["PageOneTitle"];
         }
      }

      /// <summary>Looks for a localized string similar to "pozabljeno geslo".</summary>>
      public static string PageTwoTitle
      {
         get
         {
            return Entries[_selectedCulture]["PageTwoTitle"];
         }
      }

      /// <summary>Looks for a localized string similar to "uporabniško ime ali telefonska številka".</summary>>
      public static string UsernameEntryLabel
      {
         get
         {
            return Entries[_selectedCulture]["UsernameEntryLabel"];
         }
      }

      /// <summary>Looks for a localized string similar to "posredujte mi kodo".</summary>>
      public static string SendCodeButton
      {
         get
         {
            return Entries[_selectedCulture]["SendCodeButton"];
         }
      }

      /// <summary>Looks for a localized string similar to "shrani in me prijavi".</summary>>
      public static string ChangePasswordButton
      {
         get
         {
            return Entries[_selectedCulture]["ChangePasswordButton"];
         }
      }

      /// <summary>Looks for a localized string similar to "če si pozabil svoje geslo, ga lahko ponastaviš tako, da slediš spodnjemu postopku.".</summary>>
      public static string PageOneLabel
      {
         get
         {
            return Entries[_selectedCulture]["PageOneLabel"];
         }
      }

      /// <summary>Looks for a localized string similar to "vpiši začasno geslo, ki si ga prejel v SMS sporočilu ali po elektronski pošti.".</summary>>
      public static string PageTwoLabel
      {
         get
         {
            return Entries[_selectedCulture]["PageTwoLabel"];
         }
      }

      /// <summary>Looks for a localized string similar to "izberi si tvoje novo geslo, ki ga boš v prihodnje uporabljal za prijavo.".</summary>>
      public static string PageTwoLabel2
      {
         get
         {
            return Entries[_selectedCulture]["PageTwoLabel2"];
         }
      }

      /// <summary>Looks for a localized string similar to "novo geslo".</summary>>
      public static string NewPassword
      {
         get
         {
            return Entries[_selectedCulture]["NewPassword"];
         }
      }

      /// <summary>Looks for a localized string similar to "začasno geslo".</summary>>
      public static string TempPassword
      {
         get
         {
            return Entries[_selectedCulture]["TempPassword"];
         }
      }

      /// <summary>Looks for a localized string similar to "potrdi novo geslo".</summary>>
      public static string NewPasswordConfirm
      {
         get
         {
            return Entries[_selectedCulture]["NewPasswordConfirm"];
         }
      }

      /// <summary>Looks for a localized string similar to "nadaljuj".</summary>>
      public static string ContinueButton
      {
         get
         {
            return Entries[_selectedCulture]["ContinueButton"];
         }
      }

      /// <summary>Looks for a localized string similar to "začasno geslo ni pravilno.".</summary>>
      public static string ErrorWrongSmsVerificationCode
      {
         get
         {
            return Entries[_selectedCulture]["ErrorWrongSmsVerificationCode"];
         }
      }

      /// <summary>Looks for a localized string similar to "začasno geslo je poteklo.".</summary>>
      public static string ErrorSmsCodeExpired
      {
         get
         {
            return Entries[_selectedCulture]["ErrorSmsCodeExpired"];
         }
      }

      /// <summary>Looks for a localized string similar to "novo geslo mora biti dolgo med 8 in 64 znaki.".</summary>>
      public static string ErrorLengthError
      {
         get
         {
            return Entries[_selectedCulture]["ErrorLengthError"];
         }
      }

      /// <summary>Looks for a localized string similar to "novo geslo vsebuje neveljavne znake.".</summary>>
      public static string ErrorInvalidCharacters
      {
         get
         {
            return Entries[_selectedCulture]["ErrorInvalidCharacters"];
         }
      }

      /// <summary>Looks for a localized string similar to "uporabniško ime ne obstaja.".</summary>>
      public static string ErrorUsernameDoesNotExist
      {
         get
         {
            return Entries[_selectedCulture]["ErrorUsernameDoesNotExist"];
         }
      }

      /// <summary>Looks for a localized string similar to "številka ne obstaja.".</summary>>
      public static string ErrorPhoneNumberDoesNotExist
      {
         get
         {
            return Entries[_selectedCulture]["ErrorPhoneNumberDoesNotExist"];
         }
      }

      /// <summary>Looks for a localized string similar to "vpisati morate veljavno bob številko.".</summary>>
      public static string ErrorUserTypeNotAllowed
      {
         get
         {
            return Entries[_selectedCulture]["ErrorUserTypeNotAllowed"];
         }
      }

      /// <summary>Looks for a localized string similar to "geslo je bilo uspešno spremenjeno.".</summary>>
      public static string PasswordChangeSuccess
      {
         get
         {
            return Entries[_selectedCulture]["PasswordChangeSuccess"];
         }
      }

      /// <summary>Looks for a localized string similar to "gesli se ne ujemata.".</summary>>
      public static string NonMatchingPassword
      {
         get
         {
            return Entries[_selectedCulture]["NonMatchingPassword"];
         }
      }

      /// <summary>Looks for a localized string similar to "geslo mora vsebovati vsaj eno veliko črko.".</summary>>
      public static string AtleastOneUpercaseLetter
      {
         get
         {
            return Entries[_selectedCulture]["AtleastOneUpercaseLetter"];
         }
      }

      /// <summary>Looks for a localized string similar to "geslo mora vsebovati vsaj eno številko.".</summary>>
      public static string AtleastOneNumber
      {
         get
         {
            return Entries[_selectedCulture]["AtleastOneNumber"];
         }
      }

      /// <summary>Looks for a localized string similar to "geslo mora vsebovati vsaj en znak.".</summary>>
      public static string AtleastOneSpecialCharacter
      {
         get
         {
            return Entries[_selectedCulture]["AtleastOneSpecialCharacter"];
         }
      }
   }
}
