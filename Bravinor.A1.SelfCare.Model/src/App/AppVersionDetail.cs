namespace Bravinor.A1.SelfCare.Model.App
{
    /// <summary>
    /// Answer of GET App/VersionDetails.
    /// </summary>
    public class AppVersionDetail
    {
    }
}
