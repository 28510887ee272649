/*
 * Reports whether the active network uses Wi-Fi, choosing between the capabilities API and the
 * older network-info API by OS version.
 */
using Android.App;
using Android.Content;
using Android.Net;
using Android.Runtime;

namespace EvneNor.AppAndroid.Helpers;

public class ConnectivityHelper
{
    /// <summary>
    /// Checks if the device is currently connected to a WiFi network
    /// </summary>
    /// <remarks>
    /// Supported by Android API 1+
    /// </remarks>
    /// <see href="https://developer.android.com/reference/android/net/ConnectivityManager"/>
    public static bool IsConnectedToWifi()
    {
        // Without a connectivity service no answer can be given, so this counts as not being on
        // Wi-Fi.
        if (Application.Context.GetSystemService(Context.ConnectivityService) is not ConnectivityManager connectivityManager)
        {
            return false;
        }

        // From API 28 the active network's capabilities are checked for a Wi-Fi transport; older
        // versions fall back to the NetworkInfo type.
        if (OperatingSystem.IsAndroidVersionAtLeast(28))
        {
            var network = connectivityManager.ActiveNetwork;
            
            if (network is null)
            {
                return false;
            }
            
            var networkCapabilities = connectivityManager.GetNetworkCapabilities(network);
            
            return networkCapabilities is not null && networkCapabilities.HasTransport(TransportType.Wifi);
        }
        else
        {
            var networkInfo = connectivityManager.ActiveNetworkInfo;
            
            // The network must be both connected and of the Wi-Fi type.
            return networkInfo is not null && networkInfo.IsConnected && networkInfo.Type == ConnectivityType.Wifi;
        }
    }
}
