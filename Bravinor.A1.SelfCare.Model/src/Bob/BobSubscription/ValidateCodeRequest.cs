namespace Bravinor.A1.SelfCare.Model.Bob.BobSubscription
{
    /// <summary>
    /// Body of POST BobSubscription/ValidateCode.
    /// </summary>
    public class ValidateCodeRequest
    {
    }
}
