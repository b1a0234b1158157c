/*
 * Request holding only a service search term, without the options GetSubscriptionsRequest adds.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class GetSubscriptionsFlatRequest
    {
        public string ServiceSearchTerm { get; set; }
    }
}
