namespace Bravinor.A1.SelfCare.Model.App
{
    /// <summary>
    /// Body of POST App/AskUs.
    /// </summary>
    public class AskUsRequest
    {
    }
}
