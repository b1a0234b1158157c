namespace Bravinor.A1.SelfCare.Model.EpgAndVod
{
    /// <summary>
    /// Answer of GET Vod.
    /// </summary>
    public class VodResponse
    {
    }
}
