/*
 * Filter for fetching avatars by type, profile and tribe, optionally only enabled ones. It has no
 * request base, so ToString lists only its own fields.
 */
namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class GetAvatarsRequest
    {
        public AvatarType AvatarType { get; set; }
        public string ProfileId { get; set; }
        public string TribeId { get; set; }
        public bool ReturnOnlyEnabled { get; set; }
        
        public override string ToString()
        {
            return $"AvatarType:{AvatarType}, ProfileId:{ProfileId}, TribeId:{TribeId}, ReturnOnlyEnabled:{ReturnOnlyEnabled}";
        }
    }
}
