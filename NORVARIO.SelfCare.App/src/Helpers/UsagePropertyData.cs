/*
 * Derives the usage key and limit key for a usage property name, where the limit key is the usage
 * key with an "fu_" prefix.
 */
using System;
using System.Collections.Generic;
using NORVARIO.SelfCare.App.Enums;

namespace NORVARIO.SelfCare.App.Helpers
{
    public static class UsagePropertyData
    {
        public static UsageProperty GetPropertyDataByName(string propertyName)
        {
            UsageProperty usagePropertyData = new UsageProperty();
            // Example: "fu_data" gives a Limit entry with UsageKey "data", and "data" gives a
            // Usage entry with LimitKey "fu_data". Null input throws on StartsWith.
            if (propertyName.StartsWith("fu_"))
            {
                usagePropertyData.UsagePropertyType = UsagePropertyType.Limit;
                usagePropertyData.LimitKey = propertyName;
                usagePropertyData.UsageKey = propertyName.Remove(0, 3);
            }
            else
            {
                usagePropertyData.UsagePropertyType = UsagePropertyType.Usage;
                usagePropertyData.LimitKey = "fu_" + propertyName;
                usagePropertyData.UsageKey = propertyName;
            }
            return usagePropertyData;
        }
    }

    /// <summary>
    /// GetPropertyDataByName leaves Priority and Unit at their defaults.
    /// </summary>
    public class UsageProperty
    {
        public string UsageKey;
        public string LimitKey;
        public int Priority;
        public UsageTypeEnum Unit;
        public UsagePropertyType UsagePropertyType;
    }
}
