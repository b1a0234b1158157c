/*
 * Returns the SubscriberServiceType found for the requested service.
 */
namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    public class GetSubscriberServiceTypeResponse
    {
        public SubscriberServiceType SubscriberServiceType { get; set; }
    }
}
