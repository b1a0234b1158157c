/*
 * Request for a poll, with a trigger name, an online event, an app flag, a TnpsAgent and a
 * temporary customer id.
 */
namespace Bravinor.A1.SelfCare.Model.Polls {
    public class TnpsRequest : RequestBase {

        public string PollTriggerName { get; set; }
        public string OnlineEvent { get; set; }
        public bool IsMobileApp { get; set; }
        public TnpsAgent TnpsAgent { get; set; }
        public string TempCustomerId { get; set; }
    }
}
