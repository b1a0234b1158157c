namespace Bravinor.A1.SelfCare.Model
{
    /// <summary>
    /// The identity part of a phone setting (PhoneSettingsBaseRequest).
    /// </summary>
    public interface IPhoneSettingsBase
    {
    }
}
