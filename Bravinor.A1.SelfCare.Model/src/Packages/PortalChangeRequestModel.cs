/*
 * Describes a tariff change: name, decimal price, information and contract document ids with their
 * names, and a pre-contract message.
 */
namespace Bravinor.A1.SelfCare.Model.Packages
{
    public class PortalChangeRequestModel
    {

        public string TariffName { get; set; }
        public decimal TariffPrice { get; set; }
        public string InformationDocumentId { get; set; }
        public string InformationDocumentName { get; set; }
        public string ContractDocumentId { get; set; }
        public string ContractDocumentName { get; set; }
        public string PreContractMessage { get; set; }

    }
}
