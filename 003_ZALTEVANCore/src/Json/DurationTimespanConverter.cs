/*
 * JSON converter that writes a TimeSpan as the string from ToGoDuration and reads it back through
 * FromGoDuration.
 */
using ZALTEVAN.Comun;
using Newtonsoft.Json;
using System;

namespace ZALTEVAN.Core.Json
{
    public class DurationTimespanConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            serializer.Serialize(writer,((TimeSpan)value).ToGoDuration());
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var duration = serializer.Deserialize<string>(reader);

            return duration.FromGoDuration();
        }

        public override bool CanConvert(Type objectType)
        {
            // Matches only TimeSpan itself; a TimeSpan? property returns false here and does not
            // use this converter unless the converter is named on it directly.
            if (objectType == typeof(TimeSpan))
            {
                return true;
            }


            return false;
        }
    }
}
