// Stand-in for Android.Content (Context, Intent, SharedPreferences) and Android.OS (Bundle, Handler, Looper):
// files and preferences persist under the data folder (EVNENOR_DATA, default ./data); posted work runs on the main looper's queue.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	public enum FileCreationMode { Private = 0, Append = 32768 }

	[Flags]
	public enum ActivityFlags { NoAnimation = 0x10000, NewTask = 0x10000000, ClearTask = 0x8000, ClearTop = 0x4000000, SingleTop = 0x20000000, GrantReadUriPermission = 1 }

	public abstract class Context : Java.Lang.Object
	{
		public const string ConnectivityService = "connectivity";
		public const string LocationService = "location";
		public const string NotificationService = "notification";
		public const string VibratorService = "vibrator";
		public const string VibratorManagerService = "vibrator_manager";

		protected Context () { }
		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public static string DataFolder => System.Environment.GetEnvironmentVariable ("EVNENOR_DATA") ?? "data";
		static readonly Dictionary<string, SharedPreferences> preferences = new Dictionary<string, SharedPreferences> ();
		static readonly Dictionary<string, object> services = new Dictionary<string, object> {
			[LocationService] = new Android.Locations.LocationManager (),
			[VibratorService] = new Android.OS.Vibrator (),
			[NotificationService] = new Android.App.NotificationManager (),
			[VibratorManagerService] = new Android.OS.VibratorManager (),
			[ConnectivityService] = new Android.Net.ConnectivityManager (),
		};

		/// <summary>
		/// A fixed package name comes back whatever the app, where Android returns the running
		/// application's package.
		/// </summary>
		public virtual string PackageName => "br.com.evnenor.biker.debug";
		public virtual Context ApplicationContext => Android.App.Application.Context;
		public virtual Context BaseContext => this;
		public Looper MainLooper => Looper.MainLooper;
		public Java.IO.File FilesDir => Folder ("files");
		public Java.IO.File CacheDir => Folder ("cache");
		public Java.IO.File ExternalCacheDir => Folder ("external-cache");
		public Java.IO.File GetExternalFilesDir (string type) => Folder (Path.Combine ("external-files", type ?? string.Empty));

		static Java.IO.File Folder (string name)
		{
			var file = new Java.IO.File (Path.Combine (DataFolder, name));
			file.Mkdirs ();
			return file;
		}

		public ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode)
		{
			lock (preferences) {
				if (!preferences.TryGetValue (name, out var p))
					preferences [name] = p = new SharedPreferences (Path.Combine (Folder ("shared_prefs").Path, name + ".json"));
				return p;
			}
		}

		public Java.IO.File GetFileStreamPath (string name) => new Java.IO.File (FilesDir, name);
		public Stream OpenFileInput (string name) => System.IO.File.OpenRead (GetFileStreamPath (name).Path);
		public Stream OpenFileOutput (string name, FileCreationMode mode) =>
			new FileStream (GetFileStreamPath (name).Path, mode == FileCreationMode.Append ? FileMode.Append : FileMode.Create);

		public static void RegisterSystemService (string name, object service) { lock (services) services [name] = service; }
		public virtual Java.Lang.Object GetSystemService (string name)
		{
			lock (services)
				return services.TryGetValue (name, out var s) ? s as Java.Lang.Object : null;
		}

		public Android.Content.PM.PackageManager PackageManager => new Android.Content.PM.PackageManager ();
		public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.System;
		public string GetString (int resId) => Resources.GetString (resId);

		public virtual ComponentName StartService (Intent intent) => Android.App.Service.Start (intent);
		public virtual bool StopService (Intent intent) => Android.App.Service.Stop (intent);
		/// <summary>
		/// No flag is checked here; Android throws when a context that is not an activity starts an
		/// activity without the NewTask flag.
		/// </summary>
		public virtual void StartActivity (Intent intent) => Android.App.Activity.Start (this, intent, -1);
	}

	public class ComponentName : Java.Lang.Object { }

	public class ContextWrapper : Context
	{
		public ContextWrapper () { }
		protected ContextWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString (string key, string value);
		ISharedPreferencesEditor PutBoolean (string key, bool value);
		bool Commit ();
		void Apply ();
	}

	public interface ISharedPreferences
	{
		bool Contains (string key);
		string GetString (string key, string defValue);
		bool GetBoolean (string key, bool defValue);
		ISharedPreferencesEditor Edit ();
	}

	class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
	{
		readonly string file;
		readonly Dictionary<string, JsonElement> values;

		public SharedPreferences (string file)
		{
			this.file = file;
			values = System.IO.File.Exists (file)
				? JsonSerializer.Deserialize<Dictionary<string, JsonElement>> (System.IO.File.ReadAllText (file))
				: new Dictionary<string, JsonElement> ();
		}

		public bool Contains (string key) { lock (values) return values.ContainsKey (key); }
		public string GetString (string key, string defValue)
		{
			lock (values)
				return values.TryGetValue (key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString () : defValue;
		}
		public bool GetBoolean (string key, bool defValue)
		{
			lock (values)
				return values.TryGetValue (key, out var v) && (v.ValueKind == JsonValueKind.True || v.ValueKind == JsonValueKind.False) ? v.GetBoolean () : defValue;
		}
		/// <summary>
		/// The editor is the preferences object itself, so each put is seen by readers at once,
		/// before Commit; Android's editor holds its changes until commit or apply.
		/// </summary>
		public ISharedPreferencesEditor Edit () => this;
		public ISharedPreferencesEditor PutString (string key, string value) => Put (key, value);
		public ISharedPreferencesEditor PutBoolean (string key, bool value) => Put (key, value);

		ISharedPreferencesEditor Put (string key, object value)
		{
			lock (values) {
				if (value == null)
					values.Remove (key);
				else
					values [key] = JsonSerializer.SerializeToElement (value);
			}
			return this;
		}

		public bool Commit ()
		{
			lock (values)
				System.IO.File.WriteAllText (file, JsonSerializer.Serialize (values));
			return true;
		}
		/// <summary>
		/// Apply writes the file synchronously, just as Commit does, whereas Android's apply
		/// updates memory at once and writes to disk in the background.
		/// </summary>
		public void Apply () => Commit ();
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which) { Which = which; }
		public int Which { get; }
	}

	[Register ("android/content/Intent")]
	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW";

		public Intent () { }
		public Intent (Context context, Type type) { Component = type; }
		public Intent (string action, Android.Net.Uri uri = null) { Action = action; Data = uri; }

		public Type Component { get; }
		public string Action { get; private set; }
		public Android.Net.Uri Data { get; private set; }
		public string Type { get; private set; }
		public string Package { get; private set; }
		public ActivityFlags Flags { get; private set; }
		public Bundle Extras { get; private set; }

		Bundle Bundle => Extras ??= new Bundle ();

		public Intent AddFlags (ActivityFlags flags) { Flags |= flags; return this; }
		public Intent SetFlags (ActivityFlags flags) { Flags = flags; return this; }
		public Intent SetAction (string action) { Action = action; return this; }
		public Intent SetPackage (string package) { Package = package; return this; }
		public Intent SetDataAndType (Android.Net.Uri data, string type) { Data = data; Type = type; return this; }

		public Intent PutExtra (string name, string value) { Bundle.PutString (name, value); return this; }
		public Intent PutExtra (string name, int value) { Bundle.PutInt (name, value); return this; }
		public Intent PutExtra (string name, double value) { Bundle.PutDouble (name, value); return this; }
		public Intent PutExtra (string name, bool value) { Bundle.Put (name, value); return this; }
		public Intent PutExtra (string name, IParcelable value) { Bundle.PutParcelable (name, value); return this; }

		public Intent PutExtras (Intent src)
		{
			foreach (var key in src.Extras?.KeySet () ?? new string [0])
				Bundle.Put (key, src.Extras.Get (key));
			return this;
		}

		public bool HasExtra (string name) => Extras?.ContainsKey (name) == true;
		public string GetStringExtra (string name) => Extras?.GetString (name);
		/// <summary>
		/// When the key holds a value of another type, Bundle.GetInt gives 0 rather than
		/// defaultValue, while Android's getIntExtra returns the default on a type mismatch;
		/// GetDoubleExtra behaves the same way.
		/// </summary>
		public int GetIntExtra (string name, int defaultValue) => Extras?.ContainsKey (name) == true ? Extras.GetInt (name) : defaultValue;
		public double GetDoubleExtra (string name, double defaultValue) => Extras?.ContainsKey (name) == true ? Extras.GetDouble (name) : defaultValue;
		public bool GetBooleanExtra (string name, bool defaultValue) => Extras?.Get (name) is bool b ? b : defaultValue;
		public Java.Lang.Object GetParcelableExtra (string name) => Extras?.GetParcelable (name);
		public Java.Lang.Object GetParcelableExtra (string name, Java.Lang.Class clazz) => Extras?.GetParcelable (name, clazz);
	}
}

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		internal void Put (string key, object value) => values [key] = value;
		internal object Get (string key) => values.TryGetValue (key, out var v) ? v : null;
		public bool ContainsKey (string key) => values.ContainsKey (key);
		public ICollection<string> KeySet () => values.Keys;

		public void PutString (string key, string value) => Put (key, value);
		public void PutInt (string key, int value) => Put (key, value);
		public void PutLong (string key, long value) => Put (key, value);
		public void PutShort (string key, short value) => Put (key, value);
		public void PutDouble (string key, double value) => Put (key, value);
		public void PutFloat (string key, float value) => Put (key, value);
		public void PutParcelable (string key, IParcelable value) => Put (key, value);

		public string GetString (string key) => Get (key) as string;
		public int GetInt (string key) => Get (key) is int v ? v : 0;
		public long GetLong (string key) => Get (key) is long v ? v : 0;
		public short GetShort (string key) => Get (key) is short v ? v : (short) 0;
		public double GetDouble (string key) => Get (key) is double v ? v : 0;
		public float GetFloat (string key) => Get (key) is float v ? v : 0;
		public Java.Lang.Object GetParcelable (string key) => Get (key) as Java.Lang.Object;
		public Java.Lang.Object GetParcelable (string key, Java.Lang.Class clazz) => GetParcelable (key);
	}

	public sealed class Looper
	{
		public static Looper MainLooper { get; } = new Looper ();
		readonly BlockingCollection<Action> queue = new BlockingCollection<Action> ();

		internal void Post (Action action) => queue.Add (action);

		/// Runs posted work until the queue stays empty for the given time; awaits on this thread resume here.
		public void RunPending (TimeSpan idle)
		{
			System.Threading.SynchronizationContext.SetSynchronizationContext (new MainContext (this));
			while (queue.TryTake (out var action, idle))
				action ();
		}

		sealed class MainContext : System.Threading.SynchronizationContext
		{
			readonly Looper looper;
			public MainContext (Looper looper) { this.looper = looper; }
			public override void Post (System.Threading.SendOrPostCallback d, object state) => looper.Post (() => d (state));
		}
	}

	public class Handler : Java.Lang.Object
	{
		readonly Looper looper;
		public Handler (Looper looper) { this.looper = looper; }
		public bool Post (Action action) { looper.Post (action); return true; }
		public bool PostDelayed (Action action, long delayMillis)
		{
			System.Threading.Tasks.Task.Delay ((int) delayMillis).ContinueWith (_ => looper.Post (action));
			return true;
		}
	}

	public static class Build
	{
		/// <summary>
		/// This is a fixed prefix plus the host's OS version, not a device build fingerprint.
		/// </summary>
		public static string Fingerprint => "evnenor/host/stand-in:" + System.Environment.OSVersion.VersionString;
	}

	public static class Environment
	{
		public const string DirectoryPictures = "Pictures";
	}
}
