/*
 * Request to set a friendly name for one service under a Ban.
 */
namespace Bravinor.A1.SelfCare.Model.Subscriptions {
    public class SetFriendlyServiceNameRequest {
        public string Ban { get; set; }
        public string Service { get; set; }
        public string FriendlyServiceName { get; set; }
    }
}
