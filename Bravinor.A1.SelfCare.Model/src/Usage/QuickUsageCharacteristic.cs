/*
 * Describes one usage counter item for display and reads its unit from JSON without failing on
 * unknown text. UnitJsonConverter writes the enum name and, when reading, first tries an enum name
 * or number, then a few text forms, and otherwise returns Unit.unknown.
 */
using Newtonsoft.Json;
using System;

namespace Bravinor.A1.SelfCare.Model.Usage
{
    public class QuickUsageCharacteristic
    {
        public string CharacteristicDescription { get; set; }
        public string SpentVolume { get; set; }
        public double Value { get; set; }
        /// <summary>
        /// Unrecognised unit text becomes Unit.unknown instead of stopping deserialisation.
        /// </summary>
        [JsonConverter(typeof(UnitJsonConverter))]
        public Unit Unit { get; set; }
        public DateTime? RefreshTime { get; set; }
        public string Hint { get; set; }
        public string Key { get; set; }
        public string CharacteristicDisclaimer { get; set; }
    }

    public class UnitJsonConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value.ToString());
        }

        /// <summary>
        /// The name parse ignores case, so "SMSMMS" and "smsmms" both match. The fallback checks
        /// are case-sensitive: text starting with "sporo" maps to SMSMMS, text starting with "enot"
        /// maps to enot, and anything else, empty included, maps to unknown.
        /// </summary>
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // reader.Value is null for a JSON null, which is read as an empty string.
            string value = reader.Value?.ToString() ?? string.Empty;
            Unit unit;
            if (Enum.TryParse(value, true, out unit))
            {
                return unit;
            }
            else
            {
                if (value == "min")
                {
                    return Unit.min;
                }
                else if(value.StartsWith("sporo"))
                {
                    return Unit.SMSMMS;
                }
                else if (value.StartsWith("enot"))
                {
                    return Unit.enot;
                }
                else
                {
                    return Unit.unknown;
                }
            }
        }

        /// <summary>
        /// Reports support only for the string type.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(string);
        }
    }
}
