/*
 * Base phone setting carrying an Id and an activation flag; its type comes from the class's
 * PhoneSettingsTypeAttribute, and the KnownType list names the subclasses a data contract
 * serializer may find where this type is declared.
 */
using Bravinor.A1.SelfCare.Model.Limitations;
using Bravinor.A1.SelfCare.Model.CallSettings;
using Bravinor.A1.SelfCare.Model.PrepaidGroups;
using System.Runtime.Serialization;
using System.Reflection;

namespace Bravinor.A1.SelfCare.Model
{
    [KnownType(typeof(AdditionalBarringLimitation))]
    [KnownType(typeof(MobilePaymentLimitation))]
    [KnownType(typeof(MobilePaymentPin))]
    [KnownType(typeof(OrtoBarringLimitation))]
    [KnownType(typeof(CallForwarding))]
    [KnownType(typeof(TopUpSetting))]
    [KnownType(typeof(EligibilityCheck))]
    [KnownType(typeof(FreezeServiceModel))]
    public class PhoneSettingsBaseRequest : IPhoneSettingsBase
    {
        public string Id { get; set; }

        public bool Activated { get; set; }

        public virtual PhoneSettingsType PhoneSettingsType
        {
            get
            {
                // Reads the attribute from the runtime type, counting attributes inherited from
                // base classes; if no class in the chain has one, the type is Base.
                var attribute = GetType().GetCustomAttribute<PhoneSettingsTypeAttribute>();

                return attribute?.PhoneSettingsType ?? PhoneSettingsType.Base;
            }
        }
    }
}
