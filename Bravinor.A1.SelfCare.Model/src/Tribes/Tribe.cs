/*
 * Tribe record with identity, type, name, description, avatar, slot counts, current and previous
 * season points, and its member list. TotalSlots and FreeSlots are plain values that nothing here
 * ties to Members.
 */
using System.Collections.Generic;

namespace Bravinor.A1.SelfCare.Model.Tribes
{
    public class Tribe
    {
        public string TribeId { get; set; }
        public int TribeTypeId { get; set; }
        public string TribeName { get; set; }
        public string TribeDescription { get; set; }
        public int AvatarId { get; set; }
        public string AvatarImage { get; set; }
        public int TotalSlots { get; set; }
        public int FreeSlots { get; set; }
        public int SeasonPoints { get; set; }
        public int PreviousSeasonPoints { get; set; }
        public IList<TribeMember> Members { get; set; }
    }
}
