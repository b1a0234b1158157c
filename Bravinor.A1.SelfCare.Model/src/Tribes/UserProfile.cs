/*
 * Profile data extended with an avatar image, a tribe id, a join date that may be null, and the
 * profile's pending items.
 */
using System;
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class UserProfile : UserProfileRequest
    {
        public string AvatarImage { get; set; }
        public string TribeId { get; set; }
        public DateTime? JoinedDate { get; set; }
        public IList<PendingItem> Pendings { get; set; }
    }
}
