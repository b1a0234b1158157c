/*
 * A TV channel entry with an id, a name, whether it is in the user's sets, and whether it is
 * locked.
 */
namespace NORVARIO.SelfCare.App.Domain.Tv
{
    public class TvChannelItem
    {
        public int ChannelId { get; set; }
        public string ChannelName { get; set; }
        public bool ExistsInUserSets { get; set; }
        public bool IsLocked { get; set; }
    }
}
