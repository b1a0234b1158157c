/*
 * Request for a profile to create a tribe with a name, description and avatar. ToString extends
 * the base request's text with these values.
 */
namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class CreateTribeRequest : RequestBase
    {
        public string ProfileId { get; set; }
        public string TribeName { get; set; }
        public string TribeDescription { get; set; }
        public int AvatarId { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, ProfileId:{ProfileId}, TribeName:{TribeName}, TribeDescription:{TribeDescription}, AvatarId:{AvatarId}";
        }
    }
}
