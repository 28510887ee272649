// Stand-in for Android.Widget and the layout inflater: views built from the layout XML under the resource folder,
// with their ids resolved through the app's Resource.Id constants and texts through its strings.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Util
{
	public interface IAttributeSet { }
}

namespace Android.Views
{
	[Flags]
	public enum GravityFlags { Center = 17, CenterVertical = 16, Left = 3, Right = 5 }

	public class LayoutInflater : Java.Lang.Object
	{
		static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
		readonly Context context;
		LayoutInflater (Context context) { this.context = context; }

		public static LayoutInflater From (Context context) => new LayoutInflater (context);

		public View Inflate (int resource, ViewGroup root, bool attachToRoot = true)
		{
			var (_, name) = Android.Content.Res.Resources.NameOf (resource);
			var file = Path.Combine (Android.Content.Res.Resources.Folder, "layout", name + ".xml");
			if (name == null || !System.IO.File.Exists (file))
				throw new Android.Content.Res.Resources.NotFoundException ("Layout resource ID #0x" + resource.ToString ("x"));
			var view = Build (XDocument.Load (file).Root);
			// Android returns the root when attachToRoot is true and a root is given, but this
			// always returns the inflated view.
			if (root != null && attachToRoot)
				root.AddView (view);
			return view;
		}

		View Build (XElement e)
		{
			var type = ViewType (e.Name.LocalName);
			// Android inflates through the (Context, IAttributeSet) constructor; stand-in widgets may only take a Context.
			var view = (View) (type.GetConstructor (new [] { typeof (Context), typeof (Android.Util.IAttributeSet) }) is var ctor && ctor != null
				? ctor.Invoke (new object [] { context, null }) : Activator.CreateInstance (type, context));
			view.Context = context;
			var id = (string) e.Attribute (android + "id");
			if (id != null)
				view.Id = context.Resources.GetIdentifier (id.Substring (id.IndexOf ('/') + 1), "id", context.PackageName);
			if ((string) e.Attribute (android + "visibility") is string visibility)
				view.Visibility = Enum.Parse<ViewStates> (visibility, true);
			if (view is Android.Widget.TextView text) {
				text.Text = Text ((string) e.Attribute (android + "text"));
				text.Hint = Text ((string) e.Attribute (android + "hint"));
			}
			if (view is AndroidX.Fragment.App.FragmentContainerView container)
				container.Name = (string) e.Attribute (android + "name");
			if (view is ViewGroup group)
				foreach (var child in e.Elements ())
					group.AddView (Build (child));
			return view;
		}

		string Text (string value)
		{
			if (value == null || !value.StartsWith ("@string/"))
				return value;
			return context.Resources.Value ("string", value.Substring (8));
		}

		static Type ViewType (string name)
		{
			// ScrollView and RelativeLayout are built as FrameLayout here, while Android creates
			// those classes.
			var simple = name.Contains ('.') ? null : name switch {
				"View" => typeof (View),
				"WebView" => typeof (Android.Webkit.WebView),
				"fragment" => typeof (AndroidX.Fragment.App.FragmentContainerView),
				"ScrollView" or "RelativeLayout" or "FrameLayout" => typeof (Android.Widget.FrameLayout),
				_ => Type.GetType ("Android.Widget." + name),
			};
			if (simple != null)
				return simple;
			var type = Java.Interop.JavaSide.FindType (name.Replace ('.', '/'));
			return type ?? AppDomain.CurrentDomain.GetAssemblies ()
				.SelectMany (a => { try { return a.GetTypes (); } catch { return Type.EmptyTypes; } })
				.FirstOrDefault (t => t.FullName?.Equals (name, StringComparison.OrdinalIgnoreCase) == true && typeof (View).IsAssignableFrom (t))
				?? throw new InvalidOperationException ("No view type for <" + name + ">");
		}
	}
}

namespace Android.Widget
{
	public enum ToastLength { Short = 0, Long = 1 }

	public class Toast : Java.Lang.Object
	{
		readonly string text;
		Toast (string text) { this.text = text; }
		public static Toast MakeText (Context context, string text, ToastLength duration) => new Toast (text);
		public void Show () => Console.WriteLine ("[toast] " + text);
	}

	/// A shown popup stays the current one until the user picks one of its items.
	public class PopupMenu : Java.Lang.Object
	{
		readonly Context context;
		public static PopupMenu Shown { get; private set; }
		/// <summary>
		/// The anchor and gravity are ignored, so nothing is placed or shown on screen.
		/// </summary>
		public PopupMenu (Context context, View anchor) { this.context = context; }
		public PopupMenu (Context context, View anchor, GravityFlags gravity) : this (context, anchor) { }
		public IMenu Menu { get; } = new Menu ();
		public MenuInflater MenuInflater => new MenuInflater (context);
		public event EventHandler<MenuItemClickEventArgs> MenuItemClick;
		public void Show () { Shown = this; }

		public bool Pick (IMenuItem item)
		{
			Shown = null;
			var args = new MenuItemClickEventArgs (item);
			MenuItemClick?.Invoke (this, args);
			return args.Handled;
		}

		public class MenuItemClickEventArgs : EventArgs
		{
			public MenuItemClickEventArgs (IMenuItem item) { Item = item; }
			public IMenuItem Item { get; }
			public bool Handled { get; set; } = true;
		}
	}

	[Register ("android/widget/TextView")]
	public class TextView : View
	{
		public TextView (Context context) : base (context) { }
		public TextView (Context context, Android.Util.IAttributeSet attrs) : base (context) { }
		public virtual string Text { get; set; }
		public string Hint { get; set; }
		public Java.Lang.ICharSequence TextFormatted { get => Text == null ? null : new Java.Lang.String (Text); set => Text = value?.ToString (); }
		public Android.Graphics.Drawables.Drawable Background { get; set; }
		/// <summary>
		/// The color is ignored here, while Android changes the text color.
		/// </summary>
		public void SetTextColor (Android.Graphics.Color color) { }

		public event EventHandler<EditorActionEventArgs> EditorAction;
		public bool OnEditorAction (Android.Views.InputMethods.ImeAction action)
		{
			var args = new EditorActionEventArgs (true, action, null);
			EditorAction?.Invoke (this, args);
			return args.Handled;
		}

		public class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs (bool handled, Android.Views.InputMethods.ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
			public bool Handled { get; set; }
			public Android.Views.InputMethods.ImeAction ActionId { get; }
			public KeyEvent Event { get; }
		}
	}

	[Register ("android/widget/EditText")]
	public class EditText : TextView
	{
		public EditText (Context context) : base (context) { }
		public EditText (Context context, Android.Util.IAttributeSet attrs) : base (context) { }
	}

	[Register ("android/widget/Button")]
	public class Button : TextView
	{
		public Button (Context context) : base (context) { }
		public Button (Context context, Android.Util.IAttributeSet attrs) : base (context) { }
	}

	[Register ("android/widget/ImageView")]
	public class ImageView : View
	{
		public ImageView (Context context) : base (context) { }
		public ImageView (Context context, Android.Util.IAttributeSet attrs) : base (context) { }
		public Android.Graphics.Drawables.Drawable Drawable { get; set; }
		public void SetImageDrawable (Android.Graphics.Drawables.Drawable drawable) => Drawable = drawable;
	}

	[Register ("android/widget/ImageButton")]
	public class ImageButton : ImageView
	{
		public ImageButton (Context context) : base (context) { }
		public ImageButton (Context context, Android.Util.IAttributeSet attrs) : base (context) { }
	}

	public enum Orientation { Horizontal = 0, Vertical = 1 }

	[Register ("android/widget/LinearLayout")]
	public class LinearLayout : ViewGroup
	{
		public LinearLayout (Context context) : base (context) { }
		public LinearLayout (Context context, Android.Util.IAttributeSet attrs) : base (context) { }

		public new class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
			public GravityFlags Gravity { get; set; }
		}
	}
}

namespace Android.Views
{
	public enum KeyEventActions { Down = 0, Up = 1 }

	public class KeyEvent : Java.Lang.Object
	{
		public KeyEventActions Action { get; set; }
	}
}

namespace Android.Views.InputMethods
{
	public enum ImeAction { Unspecified = 0, ImeNull = 0, Go = 2, Done = 6 }
}

namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object
	{
		public string Name { get; set; }
		public byte [] Bytes { get; set; }
		/// <summary>
		/// Defaults to 24 here, while Android's base Drawable reports -1 when it has no intrinsic
		/// size.
		/// </summary>
		public int IntrinsicWidth { get; set; } = 24;
		public int IntrinsicHeight { get; set; } = 24;
		public virtual Drawable Mutate () => this;
		Android.Graphics.Rect bounds = new Android.Graphics.Rect ();
		int? tint;
		public void SetBounds (int left, int top, int right, int bottom) { bounds = new Android.Graphics.Rect { Left = left, Top = top, Right = right, Bottom = bottom }; }
		public void SetTint (int color) { tint = color; }
		/// The image bytes are drawn over the bounds, tinted where a tint is set.
		public void Draw (Android.Graphics.Canvas canvas)
		{
			using var image = Bytes == null ? null : SkiaSharp.SKBitmap.Decode (Bytes);
			if (image != null)
				canvas.DrawBitmap (image, bounds, tint);
		}
	}

	public class BitmapDrawable : Drawable
	{
		public Android.Graphics.Bitmap Bitmap { get; set; }
	}
}
