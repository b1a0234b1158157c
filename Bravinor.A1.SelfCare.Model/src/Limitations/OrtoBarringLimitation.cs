namespace Bravinor.A1.SelfCare.Model.Limitations
{
    /// <summary>
    /// An ORTO barring of the line.
    /// </summary>
    [PhoneSettingsType(PhoneSettingsType.OrtoBarringLimitation)]
    public class OrtoBarringLimitation : PhoneSettingsBaseModel
    {
    }
}
