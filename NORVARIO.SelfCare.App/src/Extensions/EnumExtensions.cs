/*
 * Reads EnumValueDataAttribute from enum members by reflection, for one value or for every member
 * of an enum type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NORVARIO.SelfCare.App.Annotations;

namespace NORVARIO.SelfCare.App.Extensions
{
    public static class EnumExtension
    {
        #region Static methods

        private static TAttribute GetAttribute<TAttribute>(this Enum value) where TAttribute : Attribute
        {
            var enumType = value.GetType();
            var name = Enum.GetName(enumType, value);
            // Looks up the field named after the value. SingleOrDefault returns null when the
            // member has no such attribute and throws when it has more than one.
            return enumType.GetRuntimeField(name).GetCustomAttributes(false).OfType<TAttribute>().SingleOrDefault();
        }

        public static IEnumerable<EnumValueDataAttribute> ConvertEnumToList<TEnum>() where TEnum : struct
        {
            // Members without the attribute appear as null entries, in Enum.GetValues order by
            // underlying value.
            return Enum.GetValues(typeof(TEnum)).Cast<Enum>().Select(val => val.GetAttribute<EnumValueDataAttribute>()).ToList();
        }

        public static EnumValueDataAttribute GetEnumAttribute(this Enum value)
        {
            return value.GetAttribute<EnumValueDataAttribute>();
        }
        #endregion Static methods
    }

    public class EnumValueDataAttribute : Attribute
    {
        private string _name;

        public string Name
        {
            get => _name;
            set => _name = value;
        }
    }
}
