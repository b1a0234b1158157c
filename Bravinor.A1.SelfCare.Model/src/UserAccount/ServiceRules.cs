namespace Bravinor.A1.SelfCare.Model.UserAccount
{
    /// <summary>
    /// Each rule value is a string; range meanings are given in the property comments.
    /// </summary>
    public class ServiceRules
    {
        /// <summary>
        /// Gets or sets role for service
        /// </summary>
        public string Role { get; set; }

        /// <summary>
        /// Gets or sets role properties for service
        /// </summary>
        public string RoleProperties { get; set; }

        /// <summary>
        /// Gets or sets range for "Must be linked to the same account" property 
        /// </summary>
        public string SubscriberServiceAssigne { get; set; }

        /// <summary>
        /// Gets or sets range for "Properties can only be transferred to the same account" property
        /// </summary>
        public string SubscriberServiceAssignor { get; set; }

        /// <summary>
        /// Gets or sets BAN
        /// </summary>
        public string BanBen { get; set; }
    }
}
