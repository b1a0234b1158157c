/*
 * Response with two service lists, A1Services and OtherServices, each starting empty rather than
 * null.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Subscriptions {
    public class CheckSubscriptionsResponse {
        public List<string> A1Services { get; set; } = new List<string>();
        public List<string> OtherServices { get; set; } = new List<string>();
    }
}
