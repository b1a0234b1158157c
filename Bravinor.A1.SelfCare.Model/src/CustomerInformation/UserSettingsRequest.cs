namespace Bravinor.A1.SelfCare.Model.CustomerInformation
{
    /// <summary>
    /// Query of GET Customer/settings.
    /// </summary>
    public class UserSettingsRequest
    {
    }
}
