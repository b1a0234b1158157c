/*
 * Request to check an IBAN and look up its BIC. Note that IbanBlackListed holds the text
 * "IbanBlacklisted", with a lower-case l.
 */
namespace Bravinor.A1.SelfCare.Model.BillSettings
{
    public class ValidateIbanAndGetBicRequest
    {
        public const string WrongIbanFormat = "WrongIbanFormat";
        public const string IbanBusiness = "IbanBusiness";
        public const string IbanBlackListed = "IbanBlacklisted";


        public string Iban { get; set; }

        public override string ToString()
        {
            return string.Format("Iban: {0}", Iban);
        }
    }
}
