namespace Bravinor.A1.SelfCare.Model.Limitations
{
    /// <summary>
    /// An additional barring of the line.
    /// </summary>
    [PhoneSettingsType(PhoneSettingsType.AdditionalBarringLimitation)]
    public class AdditionalBarringLimitation : PhoneSettingsBaseModel
    {
    }
}
