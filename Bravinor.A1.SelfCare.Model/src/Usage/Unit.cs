/*
 * Lists usage units, and each EnumMember attribute gives its member a serialized text equal to the
 * member name. The last three members are aliases that carry no attribute of their own.
 */
using System.Runtime.Serialization;

namespace Bravinor.A1.SelfCare.Model.Usage
{
    public enum Unit
	{
	    /// <summary>
	    /// unknown is 0, so a default or unset Unit reads as unknown.
	    /// </summary>
	    [EnumMember(Value = "unknown")]
		unknown,
        [EnumMember(Value = "MB")]
        MB,
        [EnumMember(Value = "min")]
        min,
        [EnumMember(Value = "SMS")]
        SMS,
        [EnumMember(Value = "MMS")]
        MMS,
        [EnumMember(Value = "SMSMMS")]
        SMSMMS,
        [EnumMember(Value = "enot")]
        enot,
        [EnumMember(Value = "DayInMonth")]
        DayInMonth,
        [EnumMember(Value = "GB")]
        GB,
        [EnumMember(Value = "G")]
        G,
        [EnumMember(Value = "M")]
        M,
        [EnumMember(Value = "KB")]
        KB,
        /// <summary>
        /// Other names for existing units; each shares the value of the one it names.
        /// </summary>
        Minutes = min,
        /// <summary>
        /// Minutes and Min share the value 2 with min, so all three compare equal.
        /// </summary>
        Min = min,
        /// <summary>
        /// SMS_MMS equals SMSMMS, whose value is 5.
        /// </summary>
        SMS_MMS = SMSMMS
	}
}
