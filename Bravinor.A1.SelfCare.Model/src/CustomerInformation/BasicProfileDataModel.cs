using Bravinor.A1.SelfCare.Model.CustomerInformation.Address;

namespace Bravinor.A1.SelfCare.Model.CustomerInformation
{
    /// <summary>
    /// Basic customer profile, from GET Customer/Profile/basic.
    /// </summary>
    public class BasicProfileDataModel
    {
        /// <summary>
        /// Name and address of the subscriber.
        /// </summary>
        public SubscriberAddressInfo SubscriberAddress { get; set; }
    }
}
