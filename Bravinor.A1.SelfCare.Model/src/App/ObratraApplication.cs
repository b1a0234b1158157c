namespace Bravinor.A1.SelfCare.Model.App
{
    /// <summary>
    /// An entry of GET App/Applications.
    /// </summary>
    public class ObratraApplication
    {
    }
}
