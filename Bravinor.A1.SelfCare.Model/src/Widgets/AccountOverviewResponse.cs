/*
 * Account overview for one service: its identity and type, whether it is prepaid or the user's
 * only service, and a quick usage model and a prepaid quick usage summary.
 */
namespace Bravinor.A1.SelfCare.Model.Widgets
{
    using Model.Usage;

    public class AccountOverviewResponse
    {
        public bool IsPrepaid { get; set; }

        public bool HasUserOnlyOneService { get; set; }

        public string Service { get; set; }

        public SubscriberServiceType ServiceType { get; set; }

        public QuickUsageModel UsageOverview { get; set; }

        public PrepaidQuickUsage PrepaidUsageOverview { get; set; }
    }
}
