/*
 * Poll answer: whether to display the poll, and a FeedId.
 */
namespace Bravinor.A1.SelfCare.Model.Polls {
    public class TnpsResponseModel {
        public bool DisplayPoll { get; set; }

        public string FeedId { get; set; }
    }
}
