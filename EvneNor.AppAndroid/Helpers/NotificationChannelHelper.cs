/*
 * Registers the app's two notification channels on API 26 and above and returns their ids, each
 * built from the package name plus a suffix. Below API 26 channels do not exist, so an empty id is
 * returned. Each call builds the channel and registers it again with the same settings.
 */
using Android.App;
using Android.Content;
using Android.Graphics;

namespace EvneNor.AppAndroid.Helpers;

public static class NotificationChannelHelper
{
    public static string GetNotificationChannelId(Context context)
    {
        if (OperatingSystem.IsAndroidVersionAtLeast(26))
        {
            var channelId = Application.Context.PackageName + ".notification";

            var notificationManager = context.GetSystemService(Context.NotificationService) as NotificationManager;
            var channel = new NotificationChannel(channelId, "EvneNor Biker", NotificationImportance.Default);
            channel.LightColor = Color.Green;
            channel.LockscreenVisibility = NotificationVisibility.Public;
            // The pattern alternates off and on durations in milliseconds: no delay, vibrate 1s,
            // pause 1s, vibrate 1s.
            channel.SetVibrationPattern(new long[] { 0, 1000, 1000, 1000 });

            notificationManager.CreateNotificationChannel(channel);

            return channelId;
        }

        return string.Empty;
    }

    public static string GetTrackingServiceChannelId(Context context)
    {
        if (OperatingSystem.IsAndroidVersionAtLeast(26))
        {
            var channelId = Application.Context.PackageName + ".trackingservice";

            var notificationManager = context.GetSystemService(Context.NotificationService) as NotificationManager;
            var channel = new NotificationChannel(channelId, "EvneNor Biker", NotificationImportance.Default);
            // This channel sets no light color and no vibration pattern, only lockscreen
            // visibility.
            channel.LockscreenVisibility = NotificationVisibility.Public;

            notificationManager.CreateNotificationChannel(channel);

            return channelId;
        }

        return string.Empty;
    }
}
