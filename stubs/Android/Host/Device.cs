// Stand-in for the device's media and hardware: ringtones and the vibrator (recorded, printed), the camera app that
// answers IMAGE_CAPTURE (the start's typed camera command supplies the picture file), FileProvider and EXIF orientation.
using System;
using Android.Content;

namespace Android.Media
{
	/// <summary>
	/// Imitates ringtones, the vibrator, the image-capture camera app, FileProvider and EXIF
	/// orientation. Capture records a pending request, and TakePicture copies a file to the path
	/// that GetUriForFile encoded in the request's output uri, then delivers Ok to the caller.
	/// </summary>
	public enum Orientation { Undefined = 0, Normal = 1, FlipHorizontal = 2, Rotate180 = 3, FlipVertical = 4, Transpose = 5, Rotate90 = 6, Transverse = 7, Rotate270 = 8 }

	public class Ringtone : Java.Lang.Object
	{
		readonly Android.Net.Uri uri;
		internal Ringtone (Android.Net.Uri uri) { this.uri = uri; }
		public bool IsPlaying { get; private set; }
		public void Play () { IsPlaying = true; Console.WriteLine ($"[ringtone] {uri} playing"); }
		public void Stop () { IsPlaying = false; Console.WriteLine ($"[ringtone] {uri} stopped"); }
	}

	public static class RingtoneManager
	{
		public static Ringtone GetRingtone (Context context, Android.Net.Uri ringtoneUri) => new Ringtone (ringtoneUri);
	}
}

namespace Android.OS
{
	public class VibrationEffect : Java.Lang.Object
	{
		internal long [] Pattern;
		/// <summary>
		/// The repeat index is dropped, and Vibrate(effect) passes -1, so a waveform never repeats
		/// here, unlike Android.
		/// </summary>
		public static VibrationEffect CreateWaveform (long [] timings, int repeat) => new VibrationEffect { Pattern = timings };
	}

	public class Vibrator : Java.Lang.Object
	{
		public bool HasVibrator => true;
		public bool IsVibrating { get; private set; }
		public void Vibrate (VibrationEffect effect) => Vibrate (effect.Pattern, -1);
		public void Vibrate (long [] pattern, int repeat) { IsVibrating = true; Console.WriteLine ("[vibrator] " + string.Join (",", pattern)); }
		public void Cancel () { IsVibrating = false; Console.WriteLine ("[vibrator] cancelled"); }
	}

	public class VibratorManager : Java.Lang.Object
	{
		public Vibrator DefaultVibrator { get; } = new Vibrator ();
	}
}

namespace Android.Provider
{
	public static class MediaStore
	{
		public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
		public const string ExtraOutput = "output";

		static (Android.App.Activity caller, Intent intent, int requestCode) pending;

		internal static void Capture (Context caller, Intent intent, int requestCode) =>
			pending = (caller as Android.App.Activity, intent, requestCode);

		/// The camera app takes the picture at path into the capture's output; false when no capture is waiting.
		public static bool TakePicture (string path)
		{
			var (caller, intent, requestCode) = pending;
			if (caller == null || caller.IsFinishing)
				return false;
			pending = default;
			var output = (Android.Net.Uri) intent.GetParcelableExtra (ExtraOutput);
			System.IO.File.Copy (path, AndroidX.Core.Content.FileProvider.FileOf (output), true);
			caller.DeliverResult (requestCode, Android.App.Result.Ok, null);
			return true;
		}
	}
}

namespace AndroidX.Core.Content
{
	public static class FileProvider
	{
		public static Android.Net.Uri GetUriForFile (Context context, string authority, Java.IO.File file)
		{
			if (authority != context.PackageName + ".fileprovider")
				throw new ArgumentException ("Couldn't find meta-data for provider with authority " + authority);
			return Android.Net.Uri.Parse ("content://" + authority + "/" + Uri.EscapeDataString (System.IO.Path.GetFullPath (file.AbsolutePath)));
		}

		internal static string FileOf (Android.Net.Uri uri) => Uri.UnescapeDataString (uri.ToString ().Substring (uri.ToString ().LastIndexOf ('/') + 1));
	}
}

namespace AndroidX.ExifInterface.Media
{
	public class ExifInterface : Java.Lang.Object
	{
		public const string TagOrientation = "Orientation";
		readonly string path;
		public ExifInterface (string filename) { path = filename; }
		public ExifInterface (Java.IO.File file) : this (file.Path) { }

		public int GetAttributeInt (string tag, int defaultValue)
		{
			using var codec = SkiaSharp.SKCodec.Create (path);
			return tag == TagOrientation && codec != null ? (int) codec.EncodedOrigin : defaultValue;
		}
	}
}
