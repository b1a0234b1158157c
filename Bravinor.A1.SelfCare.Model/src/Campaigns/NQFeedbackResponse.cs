/*
 * Order result that adds whether a free data option was activated.
 */
namespace Bravinor.A1.SelfCare.Model.Campaigns
{
    public class NQFeedbackResponse : OrderResult
    {
        public bool FreeDataOptionActivated { get; set; }

    }
}
