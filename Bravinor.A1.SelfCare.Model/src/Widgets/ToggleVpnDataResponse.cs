/*
 * Adds a subscriber service string to the VPN data response it extends.
 */
using Bravinor.A1.SelfCare.Model.ParentalControl;

namespace Bravinor.A1.SelfCare.Model.Widgets
{
    public class ToggleVpnDataResponse : VpnDataResponse
    {
        public string SubscriberService { get; set; }
    }
}
