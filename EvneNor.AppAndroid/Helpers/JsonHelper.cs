/*
 * Extension shorthands for Json.NET: serializing any object, and deserializing a string to a given
 * type with default settings.
 */
using Newtonsoft.Json;

namespace EvneNor.AppAndroid.Helpers;

public static class JsonHelper
{
    public static string ToJSON(this object obj)
    {
        return JsonConvert.SerializeObject(obj);
    }

    public static T FromJSON<T>(this string json)
    {
        return JsonConvert.DeserializeObject<T>(json);
    }
}
