namespace Bravinor.A1.SelfCare.Model.Limitations
{
    /// <summary>
    /// The freeze (temporary suspension) setting of a line, from GET Limitations/Freeze.
    /// </summary>
    [PhoneSettingsType(PhoneSettingsType.FreezeService)]
    public class FreezeServiceModel : PhoneSettingsBaseModel
    {
    }
}
