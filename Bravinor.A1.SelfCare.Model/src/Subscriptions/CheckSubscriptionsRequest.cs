/*
 * Request that names a list of services to check.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Subscriptions {
    public class CheckSubscriptionsRequest {
        public List<string> Services { get; set; }
    }
}
