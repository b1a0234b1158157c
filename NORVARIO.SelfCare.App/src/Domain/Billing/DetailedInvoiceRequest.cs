using Bravinor.A1.SelfCare.Model;

namespace NORVARIO.SelfCare.App.Domain.Billing
{
    /// <summary>
    /// Parameters for detailed invoice request 
    /// </summary>
    public class DetailedInvoiceRequest
    {
        /// <summary>
        /// Constructs request 
        /// </summary>
        /// <param name="billId">Invoice number</param>
        /// <param name="ban">Billing account number</param>
        /// <param name="ben">Billing entity number</param>
        /// <param name="service">MSISDN of service</param>
        /// <param name="serviceType">Type of subscriber service</param>
        public DetailedInvoiceRequest(string billId, string ban, string ben, string service, SubscriberServiceType serviceType)
        {
            // Values are stored as given with no checks, so null or empty strings pass through.
            // All properties are get-only, so a request cannot change after construction.
            BillId = billId;
            Ban = ban;
            Ben = ben;
            Service = service;
            ServiceType = serviceType;
        }

        /// <summary>
        /// Invoice number
        /// </summary>
        public string BillId { get; }
        /// <summary>
        /// Billing account number
        /// </summary>
        public string Ban { get; }
        /// <summary>
        /// Billing entity number
        /// </summary>
        public string Ben { get; }
        /// <summary>
        /// MSISDN of service
        /// </summary>
        public string Service { get; }
        /// <summary>
        /// Type of subscriber service
        /// </summary>
        public SubscriberServiceType ServiceType { get; }
    }
}
