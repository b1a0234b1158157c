namespace Bravinor.A1.SelfCare.Model.UsageOverview
{

    /// <summary>
    /// Supreme admin usage overview accepted order by options.
    /// </summary>
    public class SupremeAdminOrderBy
    {
        /// <summary>
        /// View users bindings ordered by service.
        /// </summary>
        public const string Service = "service";

        /// <summary>
        /// View users bindings ordered by amount.
        /// </summary>
        public const string Amount = "amount";

        /// <summary>
        /// View users bindings ordered by days for expiration.
        /// </summary>
        public const string BindingExpirationDays = "bindingExpirationDays";

        /// <summary>
        /// View users bindings ordered by service type.
        /// </summary>
        public const string BindingType = "bindingType";
    }
}
