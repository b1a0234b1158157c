/*
 * Request to change a profile's tribe name, description or avatar. ToString appends these fields
 * to the base request's text, and MissingTribeId is exposed as a code string.
 */
namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class ChangeTribeRequest : RequestBase
    {
        public const string MissingTribeId = "MissingTribeId";
        public string TribeId { get; set; }
        public string TribeName { get; set; }
        public string TribeDescription { get; set; }
        public int AvatarId { get; set; }
        public string ProfileId { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, TribeId:{TribeId}, TribeName:{TribeName}, TribeDescription:{TribeDescription}, AvatarId:{AvatarId}, ProfileId:{ProfileId}";
        }
    }
}
