namespace Bravinor.A1.SelfCare.Model.EpgAndVod
{
    /// <summary>
    /// Answer of GET Epg/Program/{Id}.
    /// </summary>
    public class EpgProgramDetails
    {
    }
}
