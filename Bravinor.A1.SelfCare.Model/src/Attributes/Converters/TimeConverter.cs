/*
 * Converts DateTime values to and from JSON strings that hold only a 24-hour time, such as
 * "14:05". Seconds and the date are dropped when writing.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace Bravinor.A1.SelfCare.Model.Attributes.Converters
{
    public class TimeConverter : JsonConverter
    {
        #region Overrides
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(DateTime);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The format has no date part, so the parsed value takes the current day as its date.
            // A non-string token, or one in another layout, throws.
            return DateTime.ParseExact((string)reader.Value, "HH:mm", CultureInfo.InvariantCulture);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            DateTime time = (DateTime)value;
            writer.WriteValue(time.ToString("HH:mm", CultureInfo.InvariantCulture));
        }
        #endregion
    }
}
