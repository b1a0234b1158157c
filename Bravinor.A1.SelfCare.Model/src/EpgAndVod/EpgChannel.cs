namespace Bravinor.A1.SelfCare.Model.EpgAndVod
{
    /// <summary>
    /// A TV channel of the programme guide.
    /// </summary>
    public class EpgChannel
    {
    }
}
