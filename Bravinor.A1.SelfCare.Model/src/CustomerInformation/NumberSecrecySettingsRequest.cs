namespace Bravinor.A1.SelfCare.Model.CustomerInformation
{
    /// <summary>
    /// Body of PUT Customer/NumberSecrecySettings.
    /// </summary>
    public class NumberSecrecySettingsRequest
    {
    }
}
