/*
 * Request to create a PDF bill for one top-up transaction from the transaction id and the
 * customer's name, street, city, taxable-person flag and tax number. Unlike
 * CreateTopUpBillPdfRequest, it declares no base type. It also holds the error codes and
 * description texts for this request.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.TopUps {
    public class CreateTopUpBillPdfAnonymousRequest {
        public const string WrongTransactionIdDescription = "Create document failed. Wrong transaction status.";
        public const string WrongTransactionStatusDescription = "Create document failed. Wrong transaction status.";
        public const string InvalidTaxNumberDescription = "Invalid tax number.";

        /// <summary>
        /// These codes pair by name with the Description constants above.
        /// </summary>
        public const string WrongTransactionId = "WrongTransactionId";
        public const string WrongTransactionStatus = "WrongTransactionStatus";
        public const string InvalidTaxNumber = "InvalidTaxNumber";

        public string TransactionId { get; set; }

        public string CustomerName { get; set; }

        public string CustomerStreet { get; set; }

        public string CustomerCity { get; set; }

        public bool IsCustomerTaxablePerson { get; set; }

        public string CustomerTaxNumber { get; set; }

        /// <summary>
        /// With no declared base class, base.ToString() is object's, so the line starts with the
        /// full type name. All fields, the tax number included, are logged in full.
        /// </summary>
        public override string ToString() {
            return $"{base.ToString()} TransactionId:{TransactionId}, CustomerName:{CustomerName}, CustomerStreet:{CustomerStreet}, CustomerCity:{CustomerCity}, IsCustomerTaxablePerson:{IsCustomerTaxablePerson}, CustomerTaxNumber:{CustomerTaxNumber}";
        }
    }
}
