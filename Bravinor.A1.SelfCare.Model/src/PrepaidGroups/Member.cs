/*
 * A prepaid group member: its service, its owner's service and its barrings.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.PrepaidGroups
{
    public class Member
    {
        /// <summary>
        /// Barrings starts as an empty list, so callers can add to it without a null check.
        /// </summary>
        public Member() {
            Barrings = new List<PhoneSettingsBaseModel>();
        }

        public string Service { get; set; }
        public string OwnerService { get; set; }
        public List<PhoneSettingsBaseModel> Barrings { get; set; }
    }
}
