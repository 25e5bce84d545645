/*
 * Converts a value to another type by serializing it to JSON with Newtonsoft and deserializing
 * that text as the target type. Only data that JSON serialization carries survives the round trip.
 * The extension methods forward to these two methods so any object can call ConvertTo directly.
 */
using Newtonsoft.Json;
using System;

namespace Evolution.Platform.Converter
{
    public static class TypeConverter
    {
        public static object ConvertTo(object x, Type type)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            // The round trip lets structurally similar types convert, for example an anonymous
            // object with Name and Age becoming a class that has the same two properties.
            return JsonConvert.DeserializeObject(JsonConvert.SerializeObject(x, settings), type, settings);
        }

        public static T ConvertTo<T>(object x)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(x, settings));
        }
    }

    public static class ConvertToExtensions
    {
        public static T ConvertTo<T>(this Object x)
        {
            return TypeConverter.ConvertTo<T>(x);
        }

        public static object ConvertTo(this Object x, Type type)
        {
            return TypeConverter.ConvertTo(x, type);
        }
    }
}
