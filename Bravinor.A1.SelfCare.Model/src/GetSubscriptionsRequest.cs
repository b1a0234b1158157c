/*
 * Subscription search request: a service search term plus flags for exact matching, closed
 * services and SimplKidz members.
 */
namespace Bravinor.A1.SelfCare.Model
{
    public class GetSubscriptionsRequest
    {
        public string ServiceSearchTerm { get; set; }

        public bool ExactMatch { get; set; }

        public bool IncludeClosedServices { get; set; }

        public bool IncludeSimplKidzMembers { get; set; }
    }
}
