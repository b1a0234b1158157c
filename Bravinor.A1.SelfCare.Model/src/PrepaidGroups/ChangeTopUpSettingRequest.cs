/*
 * Describes a top-up setting change for a member service; it has the same shape as the barring
 * change but holds a TopUpSetting.
 */
namespace Bravinor.A1.SelfCare.Model.PrepaidGroups
{
    public class ChangeTopUpSettingRequest
    {
        public const string InvalidId = "invalid_id";
        public const string InvalidAmount = "invalid_amount";
        /// <summary>
        /// PhoneSetting must be set first; otherwise reading Id throws NullReferenceException.
        /// </summary>
        public string Id {
            get {
                return this.PhoneSetting.Id;
            }
        }
        public string MembersService { get; set; }
        public TopUpSetting PhoneSetting { get; set; }
        public RequestBase Request { get; set; }
    }
}
