namespace Bravinor.A1.SelfCare.Model
{
    /// <summary>
    /// Kind of a phone setting; KnownTypeConverter compares the JSON field "PhoneSettingsType" with
    /// these names to pick the subtype listed on PhoneSettingsBaseRequest, so each subtype has its
    /// own name here.
    /// </summary>
    public enum PhoneSettingsType
    {
        Base,
        CallForwarding,
        MemberTopUp,
        AdditionalBarringLimitation,
        MobilePaymentLimitation,
        MobilePaymentPin,
        OrtoBarringLimitation,
        EligibilityCheck,
        FreezeService
    }
}
