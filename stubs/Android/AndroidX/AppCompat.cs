// Stand-in for AndroidX.AppCompat, AndroidX.Core, Material's text fields, the window and menus, and Xamarin.Essentials'
// device members (its served package throws NotImplementedInReferenceAssemblyException on this machine).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Views
{
	[Flags]
	public enum WindowManagerFlags { Fullscreen = 0x400, KeepScreenOn = 0x80, ShowWhenLocked = 0x80000, TurnScreenOn = 0x200000, DismissKeyguard = 0x400000, DrawsSystemBarBackgrounds = unchecked ((int) 0x80000000), TranslucentStatus = 0x4000000 }
	public enum WindowFeatures { NoTitle = 1, ActionBar = 8 }

	public class Window : Java.Lang.Object
	{
		public WindowManagerFlags Flags { get; private set; }
		public void AddFlags (WindowManagerFlags flags) => Flags |= flags;
		public void ClearFlags (WindowManagerFlags flags) => Flags &= ~flags;
		/// <summary>
		/// This stub has an empty body, so the status bar colour never changes, unlike Android,
		/// where this call sets it.
		/// </summary>
		public void SetStatusBarColor (Android.Graphics.Color color) { }
	}

	public interface IMenuItem
	{
		int ItemId { get; }
		string TitleFormatted { get; }
		Android.Graphics.Drawables.Drawable Icon { get; }
		IMenuItem SetIcon (Android.Graphics.Drawables.Drawable icon);
		IMenuItem SetVisible (bool visible);
	}

	public interface IMenu
	{
		int Size ();
		IMenuItem GetItem (int index);
		IMenuItem FindItem (int id);
		IMenuItem Add (string title);
	}

	public class Menu : Java.Lang.Object, IMenu
	{
		internal readonly List<MenuItem> items = new List<MenuItem> ();
		public int Size () => items.Count;
		public IMenuItem GetItem (int index) => items [index];
		public IMenuItem FindItem (int id) => items.FirstOrDefault (i => i.ItemId == id);
		public IMenuItem Add (string title) { var item = new MenuItem { TitleFormatted = title }; items.Add (item); return item; }
	}

	public class MenuItem : Java.Lang.Object, IMenuItem
	{
		public int ItemId { get; set; }
		public string TitleFormatted { get; set; }
		public bool Visible { get; set; } = true;
		public Android.Graphics.Drawables.Drawable Icon { get; set; }
		public IMenuItem SetIcon (Android.Graphics.Drawables.Drawable icon) { Icon = icon; return this; }
		public IMenuItem SetVisible (bool visible) { Visible = visible; return this; }
	}

	public class MenuInflater : Java.Lang.Object
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		readonly Context context;
		public MenuInflater (Context context) { this.context = context; }

		public void Inflate (int menuRes, IMenu menu)
		{
			var (_, name) = Android.Content.Res.Resources.NameOf (menuRes);
			// Only each top-level item's id and title are read; icons, visibility and submenus in
			// the menu file are ignored, unlike the platform inflater, which applies them.
			foreach (var e in XDocument.Load (Path.Combine (Android.Content.Res.Resources.Folder, "menu", name + ".xml")).Root.Elements ()) {
				var id = (string) e.Attribute (android + "id");
				var title = (string) e.Attribute (android + "title");
				((Menu) menu).items.Add (new MenuItem {
					ItemId = context.Resources.GetIdentifier (id.Substring (id.IndexOf ('/') + 1), "id", context.PackageName),
					TitleFormatted = title != null && title.StartsWith ("@string/") ? context.Resources.Value ("string", title.Substring (8)) : title,
				});
			}
		}
	}
}

namespace Android.Content.PM
{
	public class PackageInfo : Java.Lang.Object
	{
		public string VersionName { get; set; } = "1.0";
		public long LongVersionCode { get; set; } = 1;
	}

	[Flags]
	public enum PackageInfoFlags { None = 0 }

	public class PackageManager : Java.Lang.Object
	{
		/// <summary>
		/// This stub always returns a new PackageInfo holding "1.0" and 1, whatever the package
		/// name; Android returns the installed package's values and throws NameNotFoundException
		/// for an unknown package.
		/// </summary>
		public PackageInfo GetPackageInfo (string packageName, global::Android.Content.PM.PackageInfoFlags flags) => new PackageInfo ();
		public PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags) => new PackageInfo ();
		public sealed class PackageInfoFlags : Java.Lang.Object
		{
			public static PackageInfoFlags Of (long value) => new PackageInfoFlags ();
		}
	}
}

namespace Android
{
	public static class Manifest
	{
		public static class Permission
		{
			public const string Internet = "android.permission.INTERNET";
			public const string AccessNetworkState = "android.permission.ACCESS_NETWORK_STATE";
			public const string Vibrate = "android.permission.VIBRATE";
			public const string WakeLock = "android.permission.WAKE_LOCK";
			public const string DisableKeyguard = "android.permission.DISABLE_KEYGUARD";
			public const string Camera = "android.permission.CAMERA";
			public const string ForegroundService = "android.permission.FOREGROUND_SERVICE";
			public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
			public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
		}
	}
}

namespace AndroidX.AppCompat.App
{
	[Register ("androidx/appcompat/app/AppCompatActivity")]
	public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
	{
		public AppCompatActivity () { }
		protected AppCompatActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public AndroidX.AppCompat.Widget.Toolbar SupportActionBar { get; private set; }
		/// <summary>
		/// The stub stores the toolbar itself as SupportActionBar, whereas in AppCompat that
		/// property is an ActionBar wrapping the toolbar.
		/// </summary>
		public void SetSupportActionBar (AndroidX.AppCompat.Widget.Toolbar toolbar) { SupportActionBar = toolbar; }
	}
}

namespace AndroidX.Fragment.App
{
	[Register ("androidx/fragment/app/FragmentActivity")]
	public partial class FragmentActivity : Android.App.Activity
	{
		public FragmentActivity () { }
		protected FragmentActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace AndroidX.AppCompat.Widget
{
	public class AppCompatButton : Android.Widget.Button
	{
		public AppCompatButton (Context context) : base (context) { }
	}

	[Register ("androidx/appcompat/widget/Toolbar")]
	public class Toolbar : Android.Widget.FrameLayout
	{
		public Toolbar (Context context) : base (context) { }
	}

	public class AppCompatDrawableManager : Java.Lang.Object
	{
		public static AppCompatDrawableManager Get () => new AppCompatDrawableManager ();
		public Android.Graphics.Drawables.Drawable GetDrawable (Context context, int resId) => AndroidX.Core.Content.ContextCompat.GetDrawable (context, resId);
	}
}

namespace AndroidX.Core.Content
{
	public static class ContextCompat
	{
		public static int GetColor (Context context, int id) => context.Resources.GetColor (id);
		public static Android.Graphics.Drawables.Drawable GetDrawable (Context context, int id) => new Android.Graphics.Drawables.Drawable { Name = Android.Content.Res.Resources.NameOf (id).Name };
		/// <summary>
		/// Here only permissions granted through Answer count; on Android, normal permissions such
		/// as INTERNET are granted at install and report Granted.
		/// </summary>
		public static Android.Content.PM.Permission CheckSelfPermission (Context context, string permission) =>
			AndroidX.Core.App.ActivityCompat.Granted.Contains (permission) ? Android.Content.PM.Permission.Granted : Android.Content.PM.Permission.Denied;
		public static void StartForegroundService (Context context, Intent intent) => context.StartService (intent);
		public static Java.Util.Concurrent.IExecutor GetMainExecutor (Context context) => new MainExecutor ();
		class MainExecutor : Java.Lang.Object, Java.Util.Concurrent.IExecutor
		{
			public void Execute (Java.Lang.IRunnable command) => Android.OS.Looper.MainLooper.Post (command.Run);
		}
	}
}

namespace AndroidX.Core.App
{
	public static class ActivityCompat
	{
		static string Arquivo => System.IO.Path.Combine (Android.Content.Context.DataFolder, "permissions");
		/// Granted permissions outlive the process, as on a device.
		internal static readonly HashSet<string> Granted = System.IO.File.Exists (Arquivo) ? new HashSet<string> (System.IO.File.ReadAllLines (Arquivo)) : new HashSet<string> ();
		public static (Android.App.Activity Activity, string [] Permissions, int RequestCode)? Pending { get; private set; }

		public static void RequestPermissions (Android.App.Activity activity, string [] permissions, int requestCode)
		{
			Pending = (activity, permissions, requestCode);
			Console.WriteLine ("[permissões] " + string.Join (", ", permissions));
		}

		/// The user's answer to the pending request.
		public static void Answer (bool grant)
		{
			if (Pending is not var (activity, permissions, requestCode))
				return;
			Pending = null;
			if (grant) {
				Granted.UnionWith (permissions);
				System.IO.Directory.CreateDirectory (Android.Content.Context.DataFolder);
				System.IO.File.WriteAllLines (Arquivo, Granted);
			}
			activity.OnRequestPermissionsResult (requestCode, permissions,
				permissions.Select (p => Granted.Contains (p) ? Android.Content.PM.Permission.Granted : Android.Content.PM.Permission.Denied).ToArray ());
		}
	}
}

namespace AndroidX.Core.Content.PM
{
	public static class PackageInfoCompat
	{
		public static long GetLongVersionCode (Android.Content.PM.PackageInfo info) => info.LongVersionCode;
	}
}

namespace AndroidX.Core.Graphics.Drawable
{
	public static class DrawableCompat
	{
		/// <summary>
		/// With an empty body the drawable is left untinted, whereas DrawableCompat.SetTint applies
		/// the colour.
		/// </summary>
		public static void SetTint (Android.Graphics.Drawables.Drawable drawable, int tint) { }
	}
}

namespace AndroidX.Core.Text
{
	public static class HtmlCompat
	{
		public const int FromHtmlModeLegacy = 0;
		public const int FromHtmlModeCompact = 63;

		/// The text without its markup, line breaks kept.
		public static Java.Lang.ICharSequence FromHtml (string source, int flags, Android.Text.Html.IImageGetter imageGetter, Java.Lang.Object tagHandler)
		{
			// The stub ignores flags, imageGetter and tagHandler and returns plain text, while
			// HtmlCompat returns a Spanned that keeps bold, links and other styling.
			var text = System.Text.RegularExpressions.Regex.Replace (source, @"<br\s*/?>", "\n");
			text = System.Text.RegularExpressions.Regex.Replace (text, "<[^>]+>", string.Empty);
			return new Java.Lang.String (System.Net.WebUtility.HtmlDecode (text));
		}
	}
}

namespace Android.Text
{
	public static class Html
	{
		public interface IImageGetter
		{
			Android.Graphics.Drawables.Drawable GetDrawable (string source);
		}
	}
}

namespace Google.Android.Material.Button
{
	public class MaterialButton : AndroidX.AppCompat.Widget.AppCompatButton
	{
		public MaterialButton (Context context) : base (context) { }
	}
}

namespace Google.Android.Material.TextField
{
	[Register ("com/google/android/material/textfield/TextInputLayout")]
	public class TextInputLayout : global::Android.Widget.LinearLayout
	{
		public TextInputLayout (Context context) : base (context) { }
		public string Error { get; set; }
	}

	[Register ("com/google/android/material/textfield/TextInputEditText")]
	public class TextInputEditText : global::Android.Widget.EditText
	{
		public TextInputEditText (Context context) : base (context) { }
	}
}

namespace Xamarin.Essentials
{
	public static class Platform
	{
		public static void Init (global::Android.App.Activity activity, global::Android.OS.Bundle bundle) { }
	}

	public static class AppInfo
	{
		public static string PackageName => global::Android.App.Application.Context.PackageName;
	}

	public static class Battery
	{
		/// <summary>
		/// Here ChargeLevel is a settable fixed value of 1; in Xamarin.Essentials it is read-only
		/// and reports the device's charge.
		/// </summary>
		public static double ChargeLevel { get; set; } = 1;
	}
}
