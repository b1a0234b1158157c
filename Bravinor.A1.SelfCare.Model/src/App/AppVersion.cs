namespace Bravinor.A1.SelfCare.Model.App
{
    /// <summary>
    /// Answer of GET App/versions/{Os}.
    /// </summary>
    public class AppVersion
    {
    }
}
