/*
 * Sets the VPN on or off through State for the given PublicKey, with a VpnKeyNotFound code.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.ParentalControl
{
    public class ToggleVpnRequest : RequestBase
    {
        public const string VpnKeyNotFound = "VpnKeyNotFound";

        public string PublicKey { get; set; }

        public bool State { get; set; }
    }
}
