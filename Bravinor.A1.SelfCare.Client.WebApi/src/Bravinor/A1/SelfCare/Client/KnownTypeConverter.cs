/*
 * Deserializes JSON into one of the subtypes listed by KnownType attributes on the requested type.
 * Writing is left to the serializer's default path because CanWrite is false. ReadJson loads the
 * whole object once and tries each listed subtype in turn, first by a PhoneSettingsType
 * discriminator and then by checking that every JSON key names a property of the subtype. The
 * first match is created and populated, and if nothing matches it throws.
 */
using Bravinor.A1.SelfCare.Model;
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Bravinor.A1.SelfCare.Client
{
    public class KnownTypeConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Only types carrying at least one KnownType attribute are handled here; any other
            // type gets the serializer's normal handling.
            return objectType.GetTypeInfo().GetCustomAttributes().Any(v => v is KnownTypeAttribute);
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override object ReadJson(JsonReader reader,
                                        Type objectType,
                                        object existingValue,
                                        JsonSerializer serializer)
        {
            JObject jobject = JObject.Load(reader);
            // The first subtype that matches wins, so when two subtypes would both accept the same
            // JSON, the order in which reflection returns the attributes decides.
            foreach (var attr in objectType.GetTypeInfo().GetCustomAttributes())
            {
                if (attr is KnownTypeAttribute)
                {
                    KnownTypeAttribute knownType = (KnownTypeAttribute)attr;
                    PhoneSettingsTypeAttribute phoneSettingsTypeAttribute = knownType.Type.GetCustomAttribute<PhoneSettingsTypeAttribute>();
                    if (phoneSettingsTypeAttribute != null)
                    {
                        // A subtype with PhoneSettingsType is chosen when the JSON field's string
                        // equals the enum name; a JSON object without that field falls through to
                        // the property-name match.
                        if (jobject["PhoneSettingsType"]?.Value<string>() == phoneSettingsTypeAttribute.PhoneSettingsType.ToString())
                        {
                            object objKnownType = Activator.CreateInstance(knownType.Type);
                            serializer.Populate(jobject.CreateReader(), objKnownType);
                            return objKnownType;
                        }
                    }

                    var knownTypeProperties = knownType.Type.GetRuntimeProperties();
                    var jsonPropertiesAreValid = true;

                    foreach (var item in jobject)
                    {
                        // Name comparison is exact and case-sensitive. For example,
                        // {"Id":1,"Name":"x"} fits a subtype with Id, Name and Number, but
                        // {"id":1} does not, and an empty object {} fits the first subtype
                        // reached.
                        if (!knownTypeProperties.Any(z => z.Name == item.Key))
                        {
                            // Current json item does not exist in Known Types
                            jsonPropertiesAreValid = false;
                            break;
                        }
                    }

                    if (jsonPropertiesAreValid)
                    {
                        // Create Known Type Object
                        object objKnownType = Activator.CreateInstance(knownType.Type);
                        serializer.Populate(jobject.CreateReader(), objKnownType);
                        return objKnownType;
                    }
                }
            }

            // Reached when no listed subtype matched, for example when the JSON carries a key that
            // no subtype has as a property.
            throw new NotSupportedException();
        }

        public override void WriteJson(JsonWriter writer,
                                       object value,
                                       JsonSerializer serializer)
        {
            throw new NotImplementedException();
        }
    }
}
