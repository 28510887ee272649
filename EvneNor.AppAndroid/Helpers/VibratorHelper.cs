/*
 * Gets the default vibrator and plays a waveform across Android versions. From API 31 the vibrator
 * comes from VibratorManager, and before that from the older vibrator service. Playback uses
 * VibrationEffect from API 26 and the legacy pattern call below that.
 */
using Android.App;
using Android.Content;
using Android.OS;

namespace EvneNor.AppAndroid.Helpers;

public static class VibratorHelper
{
    public static Vibrator GetVibrator(Context context)
    {
        if (OperatingSystem.IsAndroidVersionAtLeast(31))
        {
            var vibrationManager = context.GetSystemService(Context.VibratorManagerService) as VibratorManager;
            return vibrationManager.DefaultVibrator;
        }

        return context.GetSystemService(Context.VibratorService) as Vibrator;
    }

    public static void VibrateCompat(this Vibrator vibrator, long[] pattern, int repeat)
    {
        if (OperatingSystem.IsAndroidVersionAtLeast(26))
        {
            var effect = VibrationEffect.CreateWaveform(pattern, repeat);
            vibrator.Vibrate(effect);
        }
        else
        {
            // repeat is an index into pattern to loop from, or -1 to play the pattern once.
            vibrator.Vibrate(pattern, repeat);
        }
    }
}
