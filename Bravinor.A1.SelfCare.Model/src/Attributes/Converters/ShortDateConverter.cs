/*
 * Converts DateTime values to and from JSON strings that hold only a date in yyyy-MM-dd form. The
 * time of day is dropped when writing and reads back as midnight.
 */
using System;
using System.Globalization;

namespace Bravinor.A1.SelfCare.Model.Attributes.Converters
{
    public class ShortDateConverter : Newtonsoft.Json.JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(DateTime);
        }

        public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, Newtonsoft.Json.JsonSerializer serializer)
        {
            // The token must be a string in exactly this layout. A non-string value fails the
            // cast, and null or text laid out differently makes ParseExact throw.
            return DateTime.ParseExact((string)reader.Value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer)
        {
            DateTime time = (DateTime)value;
            writer.WriteValue(time.ToString("yyyy-MM-dd"));
        }
    }
}
