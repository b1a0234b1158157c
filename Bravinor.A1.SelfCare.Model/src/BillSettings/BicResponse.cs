/*
 * Error-capable response carrying a BIC and an IBAN. Bic starts as an empty string, Iban as null.
 */
using Newtonsoft.Json;

namespace Bravinor.A1.SelfCare.Model.BillSettings
{
    public class BicResponse : ErrorModel
    {
        public BicResponse()
        {
            Bic = string.Empty;
        }
        public string Bic { get; set; }

        public string Iban { get; set; }
    }
}
