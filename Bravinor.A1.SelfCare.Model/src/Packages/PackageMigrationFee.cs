/*
 * Describes the fees, messages and document ids tied to a package change, with a flag for whether
 * the change is possible.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Packages
{
    public class PackageMigrationFee
    {

        /// <summary>
        /// Defaults ChangePossible to true and the strings to empty; PhoneInstallmentsMessage is
        /// not set here and stays null.
        /// </summary>
        public PackageMigrationFee()
        {
            ChangePossible = true;
            Disclaimer = String.Empty;
            FeeInfo = String.Empty;
            FeeMessage = String.Empty;
            PenaltyMessage = String.Empty;
            PreContractMessage = String.Empty;
            InformationDocumentId = String.Empty;
            ContractDocumentId = String.Empty;
        }

        public bool ChangePossible { get; set; }
        public string Disclaimer { get; set; }
        public string FeeInfo { get; set; }
        public string FeeMessage { get; set; }
        public string PenaltyMessage { get; set; }
        public string PhoneInstallmentsMessage { get; set; }
        public string PreContractMessage { get; set; }
        public string InformationDocumentId { get; set; }
        public string ContractDocumentId { get; set; }
    }
}
