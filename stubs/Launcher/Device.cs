// Stand-in for the device's launcher and the user's hand: starts the application and launcher activity the
// manifest names, runs the main looper, and carries out typed commands, printing the screen after each.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace EvneNor.Launcher
{
	public static class Device
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		public static TimeSpan Idle = TimeSpan.FromMilliseconds (500);
		static Menu optionsMenu;

		/// Starts the application once per process, then (again) its launcher activity on an empty back stack.
		public static void Start ()
		{
			foreach (var a in Activity.Stack.Reverse ())
				a.Finish ();
			foreach (var d in AlertDialog.Showing)
				d.Dismiss ();
			var manifest = XDocument.Load (Path.Combine (Android.Content.Res.Resources.Folder, "..", "AndroidManifest.xml")).Root;
			var application = manifest.Element ("application");
			var app = Application.Context;
			if (app == null)
				((Application) Activator.CreateInstance (TypeOf ((string) application.Attribute (android + "name")), IntPtr.Zero, JniHandleOwnership.DoNotTransfer)).OnCreate ();
			app = Application.Context;
			var launcher = application.Elements ("activity").First (a => a.Descendants ("category").Any (c => (string) c.Attribute (android + "name") == "android.intent.category.LAUNCHER"));
			app.StartActivity (new Intent (app, TypeOf ((string) launcher.Attribute (android + "name"))).AddFlags (ActivityFlags.NewTask));
			Looper.MainLooper.RunPending (Idle);
		}

		static Type TypeOf (string name) => typeof (EvneNor.AppAndroid.EvneNorApplication).Assembly.GetTypes ()
			.First (t => string.Equals (t.FullName, name, StringComparison.OrdinalIgnoreCase));

		/// Carries out one command, lets the main looper run until it is idle and returns the screen.
		public static string Run (string line)
		{
			var words = line.Trim ().Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
			var arg = words.Length > 1 ? words [1].Trim () : "";
			var result = (words.FirstOrDefault () ?? "") switch {
				"" or "screen" => null,
				"tap" => Tap (arg),
				"type" => Type (arg),
				"press" => Dialog (d => d.Buttons.ContainsKey (arg), d => d.Press (arg)),
				"item" => Dialog (d => d.Items?.Contains (arg) == true, d => d.Pick (Array.IndexOf (d.Items, arg))),
				"menu" => Menu (arg),
				"row" => Row (arg),
				"back" => Do (() => Activity.Current?.OnBackPressed ()),
				"allow" or "deny" => Do (() => AndroidX.Core.App.ActivityCompat.Answer (words [0] == "allow")),
				"location" => Location (arg),
				"camera" => Camera (arg),
				"draw" => Draw (arg),
				"push" => Do (() => Firebase.Messaging.FirebaseMessagingService.Deliver (arg.Split (' ', StringSplitOptions.RemoveEmptyEntries).Select (p => p.Split ('=', 2)).ToDictionary (p => p [0], p => p [1]))),
				"token" => Do (() => Firebase.Messaging.FirebaseMessagingService.NewToken (arg)),
				"notification" => Notifications ().FirstOrDefault (n => n.Value.Title == arg || n.Value.Text == arg) is var n && n.Value != null ? Do (() => Manager.Tap (n.Key)) : "no notification " + arg,
				"wifi" => Do (() => Android.Net.ConnectivityManager.Wifi = arg == "on"),
				"wait" => Do (() => System.Threading.Thread.Sleep (TimeSpan.FromSeconds (double.Parse (arg)))),
				_ => "unknown command " + words [0],
			};
			Looper.MainLooper.RunPending (Idle);
			return (result == null ? "" : result + "\n") + Screen ();
		}

		static string Do (Action action) { action (); return null; }

		static Android.App.NotificationManager Manager => (Android.App.NotificationManager) Application.Context.GetSystemService (Context.NotificationService);
		static IEnumerable<KeyValuePair<int, Notification>> Notifications () => Manager.Shown;

		static IEnumerable<View> Visible (View v)
		{
			if (v == null || v.Visibility != ViewStates.Visible)
				yield break;
			yield return v;
			if (v is ViewGroup g)
				foreach (var c in g.Children.ToList ())
					foreach (var d in Visible (c))
						yield return d;
		}

		static View Root => AlertDialog.Showing.LastOrDefault ()?.View ?? Activity.Current?.ContentView;

		static string IdName (View v) => v.Id == -1 ? null : Android.Content.Res.Resources.NameOf (v.Id).Name;

		static View Find (string what) => Visible (Root).FirstOrDefault (v => IdName (v) == what) ?? Visible (Root).FirstOrDefault (v => (v as TextView)?.Text == what);

		static string Tap (string what)
		{
			var view = Find (what);
			if (view == null)
				return "no view " + what;
			if (!view.PerformClick ())
				return "nothing happens";
			return null;
		}

		static string Type (string arg)
		{
			var parts = arg.Split (' ', 2);
			if (Find (parts [0]) is not TextView view)
				return "no text field " + parts [0];
			view.RequestFocus ();
			// The whole text is set in one assignment after focusing and no key events are sent,
			// unlike typing on a device's keyboard.
			view.Text = parts.Length > 1 ? parts [1] : "";
			return null;
		}

		static string Dialog (Func<AlertDialog, bool> has, Action<AlertDialog> act)
		{
			var dialog = AlertDialog.Showing.LastOrDefault (has);
			if (dialog == null)
				return "no such dialog choice";
			act (dialog);
			return null;
		}

		static string Menu (string title)
		{
			if (PopupMenu.Shown is PopupMenu popup) {
				var p = Items (popup.Menu).FirstOrDefault (i => i.TitleFormatted == title);
				return p == null ? "no menu item " + title : Do (() => popup.Pick (p));
			}
			var item = optionsMenu == null ? null : Items (optionsMenu).FirstOrDefault (i => i.TitleFormatted == title);
			return item == null ? "no menu item " + title : Do (() => Activity.Current.OnOptionsItemSelected (item));
		}

		static IEnumerable<MenuItem> Items (IMenu menu) => Enumerable.Range (0, menu.Size ()).Select (i => (MenuItem) menu.GetItem (i)).Where (i => i.Visible);

		static string Row (string arg)
		{
			var parts = arg.Split (' ');
			if (Find (parts [0]) is not RecyclerView list)
				return "no list " + parts [0];
			// Every row is taken as RowHeight tall and touched at x 10 in its middle, so row 2 is
			// hit 2.5 row heights down whatever the real row sizes are.
			float y = int.Parse (parts [1]) * RecyclerView.RowHeight + RecyclerView.RowHeight / 2;
			list.DispatchTouchEvent (new MotionEvent (MotionEventActions.Down, 10, y));
			list.DispatchTouchEvent (new MotionEvent (MotionEventActions.Up, 10, y));
			return null;
		}

		static string Location (string arg)
		{
			var p = arg.Split (' ');
			var manager = (Android.Locations.LocationManager) Application.Context.GetSystemService (Context.LocationService);
			manager.Fix (double.Parse (p [0], System.Globalization.CultureInfo.InvariantCulture), double.Parse (p [1], System.Globalization.CultureInfo.InvariantCulture));
			return null;
		}

		static string Camera (string path) =>
			Android.Provider.MediaStore.TakePicture (path) || AndroidX.Camera.Lifecycle.ProcessCameraProvider.Feed (path) ? null : "no camera open";

		/// draw id x,y x,y …: one stroke through the points on a view laid out at 400x200.
		static string Draw (string arg)
		{
			var parts = arg.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			var view = Find (parts [0]);
			if (view == null)
				return "no view " + parts [0];
			if (view.Width == 0)
				view.Layout (0, 0, 400, 200);
			var points = parts.Skip (1).Select (p => p.Split (',').Select (float.Parse).ToArray ()).ToArray ();
			for (int i = 0; i < points.Length; i++)
				view.DispatchTouchEvent (new MotionEvent (i == 0 ? MotionEventActions.Down : i == points.Length - 1 ? MotionEventActions.Up : MotionEventActions.Move, points [i] [0], points [i] [1]));
			return null;
		}

		public static string Screen ()
		{
			var sb = new StringBuilder ();
			var activity = Activity.Current;
			if (activity != null) {
				sb.AppendLine ($"== {activity.Title} ({activity.GetType ().Name})");
				optionsMenu = new Menu ();
				activity.OnCreateOptionsMenu (optionsMenu);
				if (optionsMenu.Size () > 0)
					sb.AppendLine ("[menu] " + string.Join (" | ", Items (optionsMenu).Select (i => i.TitleFormatted)));
				Print (sb, activity.ContentView, 1);
			}
			foreach (var d in AlertDialog.Showing) {
				sb.AppendLine ($"[dialog] {d.Title} — {d.Message}");
				if (d.Items != null)
					sb.AppendLine ("  items: " + string.Join (" | ", d.Items));
				Print (sb, d.View, 1);
				sb.AppendLine ("  buttons: " + string.Join (" | ", d.Buttons.Keys));
			}
			if (PopupMenu.Shown != null)
				sb.AppendLine ("[popup] " + string.Join (" | ", Items (PopupMenu.Shown.Menu).Select (i => i.TitleFormatted)));
			if (AndroidX.Core.App.ActivityCompat.Pending is var (_, permissions, _))
				sb.AppendLine ("[permissions] " + string.Join (", ", permissions) + " (allow/deny)");
			foreach (var n in Notifications ())
				sb.AppendLine ($"[notification] {n.Value.Title} — {n.Value.Text}");
			return sb.ToString ();
		}

		static void Print (StringBuilder sb, View v, int depth)
		{
			if (v == null || v.Visibility != ViewStates.Visible)
				return;
			var line = new StringBuilder (new string (' ', depth * 2));
			if (v.Parent is RecyclerView list)
				line.Append ($"row {list.GetChildAdapterPosition (v)} ");
			if (IdName (v) is string id)
				line.Append ('#').Append (id).Append (' ');
			line.Append (v.GetType ().Name);
			if (v is TextView t) {
				if (!string.IsNullOrEmpty (t.Text))
					line.Append ($" \"{t.Text}\"");
				else if (!string.IsNullOrEmpty (t.Hint))
					line.Append ($" ({t.Hint})");
			}
			if (v is Google.Android.Material.TextField.TextInputLayout til && til.Error != null)
				line.Append ($" error: {til.Error}");
			if (v is Android.Webkit.WebView web)
				line.Append ($" {web.Url}");
			if (!v.Enabled)
				line.Append (" (disabled)");
			sb.AppendLine (line.ToString ());
			if (v is ViewGroup g)
				foreach (var c in g.Children.ToList ())
					Print (sb, c, depth + 1);
		}
	}
}
