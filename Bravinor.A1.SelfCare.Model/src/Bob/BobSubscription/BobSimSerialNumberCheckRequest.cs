namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    /// <summary>
    /// Query of GET BobSubscription/CheckSimSerialNumber.
    /// </summary>
    public class BobSimSerialNumberCheckRequest
    {
    }
}
