using Bravinor.A1.SelfCare.Model.CustomerInformation;
using Bravinor.A1.SelfCare.Model.Phone;

namespace NORVARIO.SelfCare.App.Domain
{
    /// <summary>
    /// The user's device together with the customer profile, loaded side by side for the device
    /// card and page.
    /// </summary>
    public class DeviceWithProfileModel
    {
        public DeviceDataModel DeviceData { get; set; }

        public ProfileDataModel Profile { get; set; }
    }
}
