namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    /// <summary>
    /// Answer of GET BobSubscription/CheckSimSerialNumber.
    /// </summary>
    public class BobSimSerialNumberCheckResonse
    {
    }
}
