/*
 * Domain check result: name, status, registrar, created and expiry dates, and an error code.
 */
using System;

namespace Bravinor.A1.SelfCare.Model.Cloud
{
    public class CheckDomainModel
    {
        public string DomainName { get; set; }
        public string Status { get; set; }
        public string Registrar { get; set; }
        /// <summary>
        /// Dates are not nullable, so unset ones hold DateTime.MinValue.
        /// </summary>
        public DateTime CreatedDate { get; set; }
        public DateTime ExpirationDate { get; set; }
        public string ErrorCode { get; set; }
    }
}
