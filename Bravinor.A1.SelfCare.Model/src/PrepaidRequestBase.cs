/*
 * Prepaid request identified by Msisdn, with a ToString that prints it and two error codes equal
 * in value to ValidationErrorCodes.NotEmptyError and LengthError.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class PrepaidRequestBase
    {
        public string Msisdn { get; set; }

        public override string ToString()
        {
            return string.Format("Msisdn: {0}", Msisdn);
        }

        public const string NotEmptyError = "notempty_error";
        public const string LengthError = "length_error";
    }
}
