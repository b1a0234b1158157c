/*
 * Describes a barring change for a member service; the common request fields sit in Request rather
 * than coming from inheritance.
 */
using System.ComponentModel.DataAnnotations;

namespace Bravinor.A1.SelfCare.Model.PrepaidGroups
{
    public class ChangeMemberBarringRequest
    {
        public const string InvalidId = "invalid_id";
        /// <summary>
        /// Reads through PhoneSetting, so PhoneSetting must be set first or this throws
        /// NullReferenceException.
        /// </summary>
        public string Id {
            get {
                return this.PhoneSetting.Id;
            }
        }
        public string MembersService { get; set; }
        public PhoneSettingsBaseModel PhoneSetting { get; set; }
        public RequestBase Request {get;set;}
    }
}
