/*
 * Request that carries a ProfileId, a nickname and an avatar id, with an error code for a missing
 * ProfileId.
 */
namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class UserProfileRequest : RequestBase
    {
        public const string MissingProfileId = "MissingProfileId";
        public string ProfileId { get; set; }
        public string NickName { get; set; }
        public int AvatarId { get; set; }
        /// <summary>
        /// Logs all three fields after the base request text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}, ProfileId:{1}, NickName:{2}, AvatarId:{3}", base.ToString(), ProfileId, NickName, AvatarId);
        }
    }
}
