/*
 * Returns the last cached location, preferring the GPS provider and falling back to the network
 * provider. It returns null when either location permission is missing or no fix is cached.
 */
using Android.App;
using Android.Content;
using Android.Locations;

namespace EvneNor.AppAndroid.Helpers;

public static class LocationHelper
{
    public static Location GetLastKnownLocation()
    {
        if (!PermissionsHelper.HasPermissions(Application.Context, PermissionsHelper.GetLocationPermissions()))
        {
            return null;
        }

        var locationManager = Application.Context.GetSystemService(Context.LocationService) as LocationManager;
        var location = locationManager.GetLastKnownLocation(LocationManager.GpsProvider);
        location ??= locationManager.GetLastKnownLocation(LocationManager.NetworkProvider);
        
        return location;
    }
}
