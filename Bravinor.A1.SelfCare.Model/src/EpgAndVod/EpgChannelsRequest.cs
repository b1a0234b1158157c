namespace Bravinor.A1.SelfCare.Model.EpgAndVod
{
    /// <summary>
    /// Query of GET Epg/Channels.
    /// </summary>
    public class EpgChannelsRequest
    {
    }
}
