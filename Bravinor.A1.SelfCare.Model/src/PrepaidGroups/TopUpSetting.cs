/*
 * A member top-up setting with an optional Amount and minimum and maximum bounds; the attribute
 * tags it as MemberTopUp.
 */
namespace Bravinor.A1.SelfCare.Model.PrepaidGroups
{
    [PhoneSettingsType(PhoneSettingsType.MemberTopUp)]
    public class TopUpSetting : PhoneSettingsBaseModel
    {
        public double? Amount { get; set; }
        public double MinAmount { get; set; }
        public double MaxAmount { get; set; }
    }
}
