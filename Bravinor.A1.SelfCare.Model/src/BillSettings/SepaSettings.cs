/*
 * Everything shown about a customer's SEPA debit: status, payer and issuer details, agreement date
 * and the related document. Almost every member is a plain property; only Iban has logic.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.BillSettings
{
    public class SepaSettings
    {
        /// <summary>
        /// Backing store for Iban; it may be null while the property still returns a value.
        /// </summary>
        private string iban;
        public bool Activated { get; set; }

        public bool IsChangePossible { get; set; }

        public string ChangeStatus { get; set; }

        public string Disclaimer { get; set; }
        /// <summary>
        /// Reads never give null or empty. An unset, null or "" value reads back as "SI56", and any
        /// other text comes back as stored, so setting "" also reads as "SI56".
        /// </summary>
        public string Iban
        {
            get
            {
                if (!string.IsNullOrEmpty(iban))
                {
                    return iban;
                }
                else
                {
                    return "SI56";
                }
            }
            set { iban = value; }
        }
        public string Bic { get; set; }

        public string DayOfDebit { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Address { get; set; }

        public string AddressNumber { get; set; }

        public string ZipCode { get; set; }
        public string Zip { get; set; }

        public string BanBen { get; set; }

        public string Country { get; set; }

        public string IssuerName { get; set; }

        public string IssuerAddress { get; set; }

        public string IssuerZip { get; set; }
        public string IssuerZipCode { get; set; }

        public string IssuerCountry { get; set; }

        public string IssuerTermsUrl { get; set; }

        public string IssuerTaxNumber { get; set; }

        public DateTime DateOfAgrement { get; set; }

        public string PayerCode { get; set; }

        public SepaDocument SepaDocument { get; set; }

        public string ContactMobileNumber { get; set; }
    }
}
