namespace Bravinor.A1.SelfCare.Model.App
{
    /// <summary>
    /// Query of GET App/VersionDetails.
    /// </summary>
    public class AppVersionDetailRequest
    {
    }
}
