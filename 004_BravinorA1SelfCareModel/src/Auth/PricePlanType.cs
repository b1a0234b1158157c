namespace Bravinor.A1.SelfCare.Model.Auth
{
    /// <summary>
    /// Kind of price plan of the active line.
    /// </summary>
    public enum PricePlanType
    {
        ConsumerBasic,
        BusinessBasic,
        Prepaid,
        Postpaid
    }
}
