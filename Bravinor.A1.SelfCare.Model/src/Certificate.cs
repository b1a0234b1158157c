/*
 * Holds a redirect URL together with a certificate's issuer name and serial number.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class Certificate
    {
        public string RedirectUrl { get; set; }
        public string IssuerName { get; set; }
        public string CertificateSerialNumber { get; set; }
    }
}
