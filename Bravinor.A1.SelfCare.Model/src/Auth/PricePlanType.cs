namespace Bravinor.A1.SelfCare.Model.Auth
{
    /// <summary>
    /// Kind of price plan of the active line.
    /// </summary>
    public enum PricePlanType
    {
        ConsumerBasic,
        BusinessBasic,

        /// <summary>
        /// Same as ConsumerBasic.
        /// </summary>
        Prepaid = ConsumerBasic,

        /// <summary>
        /// Same as BusinessBasic.
        /// </summary>
        Postpaid = BusinessBasic
    }
}
