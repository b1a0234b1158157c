/*
 * Request to create a PDF bill for one top-up transaction, with the customer's name, street, city,
 * taxable-person flag and tax number. It also holds the error codes and the description texts that
 * match them.
 */
namespace Bravinor.A1.SelfCare.Model.TopUps
{
    public class CreateTopUpBillPdfRequest : RequestBase
    {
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
        /// Puts the RequestBase text first, separated only by a space, then every property, the tax
        /// number included.
        /// </summary>
        public override string ToString()
        {
            return $"{base.ToString()} TransactionId:{this.TransactionId}, CustomerName:{this.CustomerName}, CustomerStreet:{this.CustomerStreet}, CustomerCity:{this.CustomerCity}, IsCustomerTaxablePerson:{this.IsCustomerTaxablePerson}, CustomerTaxNumber:{this.CustomerTaxNumber}";
        }
    }
}
