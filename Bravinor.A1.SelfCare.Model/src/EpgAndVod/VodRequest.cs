namespace Bravinor.A1.SelfCare.Model.EpgAndVod
{
    /// <summary>
    /// Query of GET Vod.
    /// </summary>
    public class VodRequest
    {
    }
}
