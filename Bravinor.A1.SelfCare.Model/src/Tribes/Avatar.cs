/*
 * Holds one avatar's image and description, the tribe and profile it belongs to, and its avatar
 * type.
 */
namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class Avatar
    {
        public int AvatarId { get; set; }
        public string AvatarImage { get; set; }
        public string AvatarDescription { get; set; }
        public string TribeId { get; set; }
        public string ProfileId { get; set; }
        public AvatarType AvatarType { get; set; }
    }
}
