/*
 * Value types for key-value entries; each EnumValueData attribute attaches the member's short type
 * name, such as "integer" or "date".
 */
using NORVARIO.SelfCare.App.Extensions;

namespace NORVARIO.SelfCare.App.Enums
{
    public enum KeyValueTypeEnum
    {
        [EnumValueData(Name = "string")]
        ValueTypeString,
        [EnumValueData(Name = "bool")]
        ValueTypeBool,
        [EnumValueData(Name = "integer")]
        ValueTypeInt,
        [EnumValueData(Name = "date")]
        ValueTypeDateTime,
        [EnumValueData(Name = "decimal")]
        ValueTypeDecimal
    }
}
