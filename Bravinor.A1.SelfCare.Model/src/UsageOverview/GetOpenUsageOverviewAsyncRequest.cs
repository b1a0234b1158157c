namespace Bravinor.A1.SelfCare.Model.UsageOverview
{
    /// <summary>
    /// Request for an open usage overview, identified by an email address.
    /// </summary>
    public class GetOpenUsageOverviewAsyncRequest
    {
        /// <summary>
        /// Gets or sets UserEmailAddress parameter
        /// </summary>
        public string UserEmailAddress { get; set; }

        /// <summary>
        /// Gets or sets IsOpenUsage parameter.
        /// </summary>
        public bool IsOpenUsage { get; set; }
    }
}
