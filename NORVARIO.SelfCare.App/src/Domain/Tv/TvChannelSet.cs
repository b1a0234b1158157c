namespace NORVARIO.SelfCare.App.Domain.Tv
{
    /// <summary>
    /// A TV channel set the user keeps active; ChannelSetId is the option id sent when saving.
    /// </summary>
    public class TvChannelSet
    {
        public string ChannelSetId { get; set; }
    }
}
