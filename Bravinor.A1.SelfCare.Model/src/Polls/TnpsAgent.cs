namespace Bravinor.A1.SelfCare.Model.Polls
{
    /// <summary>
    /// Agent a TNPS poll is about.
    /// </summary>
    public enum TnpsAgent
    {
    }
}
