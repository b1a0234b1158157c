/*
 * VPN key strings and Ip, declared as public fields rather than properties.
 */
namespace Bravinor.A1.SelfCare.Model.ParentalControl
{
    public class VpnDataResponse
    {
        public string ServerKey;
        public string PrivateKey;
        public string PublicKey;
        public string Ip;
    }
}
