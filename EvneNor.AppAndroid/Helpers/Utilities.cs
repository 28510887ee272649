/*
 * Assorted extensions: unwrapping Java objects, storing nullable Guid and DateTime values as
 * strings in shared preferences, decoding a polyline onto map options, and checking Play services
 * availability.
 */
using System;
using Android.Content;
using Android.Gms.Maps.Model;
using EvneNor.Utils;
using Android.Gms.Common;
using Android.App;
using Android.Util;

namespace EvneNor.AppAndroid.Helpers;

public static class Utilities
{
    public static T Cast<T>(this Java.Lang.Object obj) where T : class
    {
        // Looks for a public property named Instance on the wrapper's runtime type; the result is
        // null when that property is absent or its value is not a T.
        var property = obj.GetType().GetProperty("Instance");
        return property == null ? null : property.GetValue(obj, null) as T;
    }

    public static Guid? GetGuid(this ISharedPreferences preferences, string key)
    {
        var value = preferences.GetString(key, null);
        // A missing or empty entry reads as null; a non-empty value that is not a Guid makes
        // Guid.Parse throw.
        return string.IsNullOrEmpty(value) ? default(Guid?) : Guid.Parse(value);
    }

    public static void PutGuid(this ISharedPreferencesEditor editor,
                                      string key,
                                      Guid? value)
    {
        // A null Guid is written as a null string, which GetGuid reads back as null.
        editor.PutString(key, value.HasValue ? value.ToString() : null);
    }

    public static DateTime? GetDateTime(this ISharedPreferences preferences,
                                               string key)
    {
        var value = preferences.GetString(key, null);
        return string.IsNullOrWhiteSpace(value) ?
            default(DateTime?) :
            DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat);
    }

    public static void PutDateTime(this ISharedPreferencesEditor editor,
                                          string key,
                                          DateTime? value)
    {
        editor.PutString(key,
                         value.HasValue ?
                         value.Value.ToString("yyyy-MM-ddTHH:mm:sszzz") : null);
    }

    public static PolylineOptions AddPolyline(this PolylineOptions polylineOptions, string polyline)
    {
        foreach (CoordinateEntity coord in GooglePolylineEncoding.Decode(polyline))
        {
            polylineOptions.Add(new LatLng(coord.Latitude, coord.Longitude));
        }
        // Returns the same options so calls can be chained.
        return polylineOptions;
    }

    public static bool IsGooglePlayServicesInstalled()
    {
        int queryResult = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(Application.Context);
        if (queryResult == ConnectionResult.Success)
        {
            return true;
        }

        // Only user-resolvable errors are logged; either way, any result other than Success
        // returns false.
        if (GoogleApiAvailability.Instance.IsUserResolvableError(queryResult))
        {
            string errorString = GoogleApiAvailability.Instance.GetErrorString(queryResult);
            Log.Error("ManActivity", "There is a problem with Google Play Services on this device: {0} - {1}", queryResult, errorString);
        }

        return false;
    }

}
