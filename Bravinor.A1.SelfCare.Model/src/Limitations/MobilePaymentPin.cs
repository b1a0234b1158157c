namespace Bravinor.A1.SelfCare.Model.Limitations
{
    /// <summary>
    /// The PIN protection of mobile payments.
    /// </summary>
    [PhoneSettingsType(PhoneSettingsType.MobilePaymentPin)]
    public class MobilePaymentPin : PhoneSettingsBaseModel
    {
    }
}
