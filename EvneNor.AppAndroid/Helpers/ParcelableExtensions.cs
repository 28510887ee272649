/*
 * Reads parcelable extras from intents and bundles across Android versions. API 33 and above use
 * the overloads that take the expected Java class, and earlier versions use the untyped ones. The
 * generic forms return default(T), which is null for reference types, when the entry is missing or
 * is not a T.
 */
using System;
using Android.Content;
using Android.OS;
using Java.Lang;

namespace EvneNor.AppAndroid.Helpers;

public static class ParcelableExtensions
{
    public static T GetParcelableExtraCompat<T>(this Intent intent, string name)
    {
        var value = intent.GetParcelableExtraCompat(name, typeof(T));
        if (value is T item)
        {
            return item;
        }

        return default;
    }

    public static object GetParcelableExtraCompat(this Intent intent, string name, Type type) 
    {
        if (OperatingSystem.IsAndroidVersionAtLeast(33))
        {
            // Class.FromType maps the .NET type to its Java class so the platform can check the
            // entry's type.
            return intent.GetParcelableExtra(name, Class.FromType(type));
        }
        return intent.GetParcelableExtra(name);
    }

    public static T GetParcelableCompat<T>(this Bundle bundle, string name)
    {
        var value = bundle.GetParcelableCompat(name, typeof(T));
        if (value is T item)
        {
            return item;
        }

        return default;
    }

    /// <summary>
    /// Same version split as for intents.
    /// </summary>
    public static object GetParcelableCompat(this Bundle bundle, string name, Type type)
    {
        if (OperatingSystem.IsAndroidVersionAtLeast(33))
        {
            return bundle.GetParcelable(name, Class.FromType(type));
        }
        return bundle.GetParcelable(name);
    }
}
