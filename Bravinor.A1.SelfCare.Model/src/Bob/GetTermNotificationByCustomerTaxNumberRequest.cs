/*
 * Request to look up a term notification by a customer's tax number.
 */
namespace Bravinor.A1.SelfCare.Model.Bob
{
    public class GetTermNotificationByCustomerTaxNumberRequest
    {
        public string TaxNumber { get; set; }
    }
}
