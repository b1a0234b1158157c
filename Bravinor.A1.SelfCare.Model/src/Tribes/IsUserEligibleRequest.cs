/*
 * Asks whether the user is eligible for the action kind given by IsEligibleType on the tribe named
 * by TribeId.
 */
namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class IsUserEligibleRequest : RequestBase
    {
        public string TribeId { get; set; }
        public IsEligibleType IsEligibleType { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, TribeId:{TribeId}, IsEligibleType:{IsEligibleType}";
        }
    }
}
