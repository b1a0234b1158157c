namespace Bravinor.A1.SelfCare.Model.App
{
    /// <summary>
    /// Answer of GET App/CempressoToken.
    /// </summary>
    public class CempressoTokenResponse
    {
    }
}
