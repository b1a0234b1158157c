/*
 * Carries a username with a password and its confirmation, and declares three string code
 * constants whose values mix styles: InvalidCharacters against length_error and notnull_error.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.Options
{
    public class MobiaTvUserData : RequestBase
    {
        public const string ModelStateInvalidCharacters = "InvalidCharacters";
        public const string ModelStateLengthError = "length_error";
        public const string ModelStateNotNullError = "notnull_error";
        public string Username { get; set; }
        public string Password { get; set; }
        public string PasswordConfirm { get; set; }
    }
}
