/*
 * Carries a certificate's serial number and issuer key, plus whether the tax number was validated.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class UpdateCertificateRequest
    {
        public string CertificateSerialNumber { get; set; }

        public string CertificateIssuerKey { get; set; }

        public bool TaxNumberValidated { get; set; }
    }
}
