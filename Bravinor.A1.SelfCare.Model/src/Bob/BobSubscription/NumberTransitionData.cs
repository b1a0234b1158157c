namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    /// <summary>
    /// Number porting part of an online order; also the body of POST BobMnp/Order.
    /// </summary>
    public class NumberTransitionData
    {
    }
}
