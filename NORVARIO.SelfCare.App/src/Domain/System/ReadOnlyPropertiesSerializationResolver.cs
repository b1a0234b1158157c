/*
 * Json.NET contract resolver that marks properties readable or writable by whether a getter or
 * setter exists, whatever its accessibility.
 */
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace NORVARIO.SelfCare.App.Domain.System
{
    public class ReadOnlyPropertiesSerializationResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
        {
            var prop = base.CreateProperty(member, memberSerialization);
            var propertyInfo = member as PropertyInfo;

            // Fields are not PropertyInfo, so they keep the base resolver's settings.
            if (propertyInfo != null)
            {
                prop.Readable = propertyInfo.GetMethod != null;
                // SetMethod includes private setters, so those are filled on deserialization,
                // while get-only properties stay unwritten.
                prop.Writable = propertyInfo.SetMethod != null;
            }

            return prop;
        }
    }
}
