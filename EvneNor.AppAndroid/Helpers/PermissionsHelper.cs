/*
 * Lists the permissions the app checks and tests whether they are granted. The base set is rebuilt
 * lazily on each enumeration. Location permissions are kept separate, so HasRequiredPermissions
 * can pass without location access.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using AndroidX.Core.Content;

namespace EvneNor.AppAndroid.Helpers;

public static class PermissionsHelper
{
    public static IEnumerable<string> GetBaseRequiredPermissions()
    {
        yield return Android.Manifest.Permission.Internet;
        yield return Android.Manifest.Permission.AccessNetworkState;
        yield return Android.Manifest.Permission.Vibrate;
        yield return Android.Manifest.Permission.WakeLock;
        yield return Android.Manifest.Permission.DisableKeyguard;
        yield return Android.Manifest.Permission.Camera;
        // The foreground service permission is added only from API 28, so older devices are not
        // checked for it.
        if (OperatingSystem.IsAndroidVersionAtLeast(28))
        {
            yield return Android.Manifest.Permission.ForegroundService;
        }
    }

    public static IEnumerable<string> GetLocationPermissions()
    {
        yield return Android.Manifest.Permission.AccessFineLocation;
        yield return Android.Manifest.Permission.AccessCoarseLocation;
    }

    public static bool HasRequiredPermissions(Context context)
    {
        return GetBaseRequiredPermissions().All(p => HasPermission(context, p));
    }

    public static bool HasPermission(Context context, string permission)
    {
        // Any result other than Granted counts as missing.
        return ContextCompat.CheckSelfPermission(context, permission) == Android.Content.PM.Permission.Granted;
    }

    public static bool HasPermissions(Context context, IEnumerable<string> permissions)
    {
        // Every permission must be granted; an empty list returns true.
        return permissions.All(p => HasPermission(context, p));
    }
}
