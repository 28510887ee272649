// Stand-in for Android.App: Application (the process's context), Activity with its lifecycle run in order on a back stack,
// and the ActivityAttribute/ApplicationAttribute the app's classes carry.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Graphics
{
	public struct Color
	{
		readonly int argb;
		public Color (int argb) { this.argb = argb; }
		public int ToArgb () => argb;
		public static implicit operator int (Color c) => c.argb;
		public static Color Green => new Color (unchecked ((int) 0xFF00FF00));
		public static Color Black => new Color (unchecked ((int) 0xFF000000));
		public static Color White => new Color (unchecked ((int) 0xFFFFFFFF));
		public static Color ParseColor (string text)
		{
			var hex = text.TrimStart ('#');
			if (hex.Length == 6)
				hex = "FF" + hex;
			// Only hex text is read here, with or without the leading '#'; Android's parseColor
			// also takes color names such as red, and it needs the '#' for hex.
			return new Color (unchecked ((int) Convert.ToUInt32 (hex, 16)));
		}
	}
}

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ApplicationAttribute : Attribute
	{
		public bool Debuggable { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public bool HardwareAccelerated { get; set; }
		public string Theme { get; set; }
		public Android.Content.PM.ConfigChanges ConfigurationChanges { get; set; }
		public Android.Views.SoftInput WindowSoftInputMode { get; set; }
	}

	public class TaskStackBuilder : Java.Lang.Object
	{
		readonly Context context;
		readonly List<Intent> intents = new List<Intent> ();
		TaskStackBuilder (Context context) { this.context = context; }
		public static TaskStackBuilder Create (Context context) => new TaskStackBuilder (context);
		public TaskStackBuilder AddNextIntent (Intent intent) { intents.Add (intent); return this; }
		/// <summary>
		/// Each intent is started in turn, so every activity is created; Android's startActivities
		/// creates only the top one and the others when the user goes back to them.
		/// </summary>
		public void StartActivities () { foreach (var i in intents) context.StartActivity (i); }
	}

	[Register ("android/app/Application")]
	public class Application : ContextWrapper
	{
		public static Context Context { get; private set; }
		public Application () { Context = this; }
		protected Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { Context = this; }
		public virtual void OnCreate () { }
	}

	[Register ("android/app/Activity")]
	public class Activity : ContextWrapper
	{
		static readonly List<Activity> stack = new List<Activity> ();

		public Activity () { }
		protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public static IReadOnlyList<Activity> Stack { get { lock (stack) return stack.ToArray (); } }
		public static Activity Current { get { lock (stack) return stack.LastOrDefault (); } }

		public Intent Intent { get; set; }
		public bool IsFinishing { get; private set; }
		public virtual string Title { get; set; }
		Activity caller;
		int requestCode = -1;

		/// Starts the activity an intent names (on the main looper), the way the system does for StartActivity.
		internal static void Start (Context from, Intent intent, int requestCode)
		{
			if (intent.Action == Android.Provider.MediaStore.ActionImageCapture) {
				Android.Provider.MediaStore.Capture (from, intent, requestCode);
				return;
			}
			if (intent.Component == null) {
				// An intent with no component is only printed and dropped, whereas Android
				// resolves it through intent filters and throws ActivityNotFoundException when
				// nothing matches.
				Console.WriteLine ($"[intent] {intent.Action} {intent.Data} {intent.Type}");
				return;
			}
			Looper.MainLooper.Post (() => {
				if ((intent.Flags & ActivityFlags.ClearTask) != 0)
					foreach (var a in Stack.Reverse ())
						a.Finish ();
				if ((intent.Flags & ActivityFlags.ClearTop) != 0)
					foreach (var a in Stack.SkipWhile (a => a.GetType () != intent.Component).Reverse ())
						a.Finish ();
				var previous = Current;
				var activity = (Activity) Activator.CreateInstance (intent.Component);
				activity.Intent = intent;
				activity.caller = from as Activity;
				activity.requestCode = requestCode;
				activity.Title ??= ((ActivityAttribute) Attribute.GetCustomAttribute (intent.Component, typeof (ActivityAttribute)))?.Label;
				previous?.OnPause ();
				lock (stack)
					stack.Add (activity);
				activity.OnCreate (null);
				if (!activity.IsFinishing) {
					activity.OnStart ();
					activity.OnResume ();
				}
			});
		}

		public void StartActivityForResult (Intent intent, int requestCode) => Start (this, intent, requestCode);

		/// A configuration change the activity does not handle: its state is saved, it is destroyed and a new
		/// instance takes its place on the stack, created and restored from that state.
		public void Recreate ()
		{
			var state = new Bundle ();
			OnSaveInstanceState (state);
			OnPause ();
			OnDestroy ();
			var activity = (Activity) Activator.CreateInstance (GetType ());
			(activity.Intent, activity.caller, activity.requestCode, activity.Title) = (Intent, caller, requestCode, Title);
			lock (stack)
				stack [stack.IndexOf (this)] = activity;
			activity.OnCreate (state);
			if (!activity.IsFinishing) {
				activity.OnStart ();
				activity.OnRestoreInstanceState (state);
				activity.OnResume ();
			}
		}

		public virtual void Finish ()
		{
			if (IsFinishing)
				return;
			IsFinishing = true;
			bool wasCurrent = Current == this;
			if (wasCurrent)
				OnPause ();
			lock (stack)
				stack.Remove (this);
			OnDestroy ();
			if (wasCurrent && Current != null) {
				if (caller == Current && requestCode >= 0)
					Current.OnActivityResult (requestCode, resultCode, resultData);
				Current.OnResume ();
			}
		}

		Result resultCode = Result.Canceled;
		Intent resultData;
		public void SetResult (Result resultCode, Intent data = null) { this.resultCode = resultCode; resultData = data; }

		public Android.Views.View ContentView { get; private set; }
		public Android.Views.Window Window { get; } = new Android.Views.Window ();
		public Android.Views.MenuInflater MenuInflater => new Android.Views.MenuInflater (this);
		public virtual void SetContentView (int layoutResID) => ContentView = Android.Views.LayoutInflater.From (this).Inflate (layoutResID, null, false);
		public T FindViewById<T> (int id) where T : Android.Views.View => ContentView?.FindViewById<T> (id);
		public Android.Views.View FindViewById (int id) => ContentView?.FindViewById (id);
		/// <summary>
		/// This always reports success; Android throws if a feature is requested after content has
		/// been added.
		/// </summary>
		public bool RequestWindowFeature (Android.Views.WindowFeatures feature) => true;
		public virtual bool OnCreateOptionsMenu (Android.Views.IMenu menu) => false;
		public virtual bool OnOptionsItemSelected (Android.Views.IMenuItem item) => false;
		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, Android.Content.PM.Permission [] grantResults) { }

		/// <summary>
		/// The action is always queued, even when called on the main thread, where Android runs it
		/// at once.
		/// </summary>
		public void RunOnUiThread (Action action) => Looper.MainLooper.Post (action);

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnDestroy () { }
		protected virtual void OnSaveInstanceState (Bundle outState) { }
		protected virtual void OnRestoreInstanceState (Bundle savedInstanceState) { }
		protected virtual void OnNewIntent (Intent intent) { }
		protected virtual void OnActivityResult (int requestCode, Result resultCode, Intent data) { }
		internal void DeliverResult (int requestCode, Result resultCode, Intent data) => OnActivityResult (requestCode, resultCode, data);
		public virtual void OnBackPressed () => Finish ();
	}

	public enum Result { Canceled = 0, Ok = -1, FirstUser = 1 }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string [] actions) { Actions = actions; }
		public string [] Actions { get; }
		public string [] Categories { get; set; }
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400, KeyboardHidden = 0x20 }
	public enum Permission { Denied = -1, Granted = 0 }
}

namespace Android.Views
{
	[Flags]
	public enum SoftInput { AdjustResize = 0x10, AdjustPan = 0x20 }
}
