/*
 * Marks a phone settings class with its PhoneSettingsType, which PhoneSettingsBaseRequest reads
 * back through reflection.
 */
using System;

namespace Bravinor.A1.SelfCare.Model
{
    public class PhoneSettingsTypeAttribute : Attribute
    {
        public PhoneSettingsType PhoneSettingsType { get; set; }

        public PhoneSettingsTypeAttribute(PhoneSettingsType phoneSettingsType)
        {
            PhoneSettingsType = phoneSettingsType;
        }
    }
}
