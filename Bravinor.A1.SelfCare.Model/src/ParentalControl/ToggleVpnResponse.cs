/*
 * Reports whether the VPN is enabled, as one flag.
 */
namespace Bravinor.A1.SelfCare.Model.ParentalControl
{
    public class ToggleVpnResponse
    {
        public bool VpnEnabled { get; set; }
    }
}
