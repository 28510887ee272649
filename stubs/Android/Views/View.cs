// Stand-in for Android.Views.View and ViewGroup: a tree of views with ids, visibility and click events.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Views
{
	public enum FeedbackConstants { LongPress = 0 }
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	[Register ("android/view/View")]
	public class View : Java.Lang.Object
	{
		public View () { }
		public View (Android.Content.Context context) { Context = context; }
		public View (Android.Content.Context context, Android.Util.IAttributeSet attrs) : this (context) { }
		public Android.Content.Context Context { get; internal set; }
		public float Rotation { get; set; }
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		/// <summary>
		/// Always true here, while Android returns false for a view that cannot take focus.
		/// </summary>
		public bool RequestFocus () { Focused = this; return true; }
		public static View Focused { get; private set; }
		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual int Id { get; set; } = -1;
		public ViewStates Visibility { get; set; }
		public bool Enabled { get; set; } = true;
		public Java.Lang.Object Tag { get; set; }
		public ViewGroup Parent { get; internal set; }
		public event EventHandler Click;
		public virtual bool PerformClick ()
		{
			if (!Enabled || Click == null)
				return false;
			Click (this, EventArgs.Empty);
			return true;
		}

		public bool PerformHapticFeedback (FeedbackConstants feedback) => true;
		public bool CallOnClick () => PerformClick ();
		public int Width { get; private set; }
		public int Height { get; private set; }
		/// The host lays the view out at a size.
		public void Layout (int l, int t, int r, int b)
		{
			int oldw = Width, oldh = Height;
			Width = r - l; Height = b - t;
			if (Width != oldw || Height != oldh)
				OnSizeChanged (Width, Height, oldw, oldh);
		}
		protected virtual void OnSizeChanged (int w, int h, int oldw, int oldh) { }
		protected virtual void OnDraw (Android.Graphics.Canvas canvas) { }
		/// <summary>
		/// Does nothing, so OnDraw is never called as a result, unlike Android, which schedules a
		/// redraw.
		/// </summary>
		public void Invalidate () { }
		public virtual bool OnTouchEvent (MotionEvent e) => false;
		public bool DispatchTouchEvent (MotionEvent e) => Enabled && OnTouchEvent (e);
		public ViewPropertyAnimator Animate () => new ViewPropertyAnimator (this);
		protected virtual Android.OS.IParcelable OnSaveInstanceState () => BaseSavedState.EmptyState;
		protected virtual void OnRestoreInstanceState (Android.OS.IParcelable state) { }

		public class BaseSavedState : Java.Lang.Object, Android.OS.IParcelable
		{
			internal static readonly BaseSavedState EmptyState = new BaseSavedState ((Android.OS.IParcelable) null);
			public BaseSavedState (Android.OS.IParcelable superState) { SuperState = superState; }
			public BaseSavedState (Android.OS.Parcel source) { SuperState = source.Values.Count > 0 ? source.Values [0] as Android.OS.IParcelable : null; source.Position = 1; }
			public Android.OS.IParcelable SuperState { get; }
			public int DescribeContents () => 0;
			public virtual void WriteToParcel (Android.OS.Parcel dest, Android.OS.ParcelableWriteFlags flags) => dest.Values.Add (SuperState);
		}

		protected virtual void DispatchSaveInstanceState (Android.Util.SparseArray container) { }
		protected virtual void DispatchRestoreInstanceState (Android.Util.SparseArray container) { }

		public virtual T FindViewById<T> (int id) where T : View => Find (id) as T;
		public View FindViewById (int id) => Find (id);
		internal virtual View Find (int id) => Id == id ? this : null;
	}

	public class ViewPropertyAnimator : Java.Lang.Object
	{
		readonly View view;
		float? rotation;
		internal ViewPropertyAnimator (View view) { this.view = view; }
		public ViewPropertyAnimator Rotation (float value) { rotation = value; return this; }
		public ViewPropertyAnimator SetDuration (long duration) => this;
		/// <summary>
		/// The rotation is applied at once and the duration is ignored, while Android animates over
		/// the duration.
		/// </summary>
		public void Start () { if (rotation.HasValue) view.Rotation = rotation.Value; }
	}

	[Register ("android/view/ViewGroup")]
	public abstract class ViewGroup : View
	{
		readonly List<View> children = new List<View> ();
		protected ViewGroup () { }
		protected ViewGroup (Android.Content.Context context) : base (context) { }
		protected ViewGroup (Android.Content.Context context, Android.Util.IAttributeSet attrs) : base (context) { }
		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int WrapContent = -2;
			public LayoutParams (int width, int height) { Width = width; Height = height; }
			public int Width { get; set; }
			public int Height { get; set; }
		}
		public System.Collections.Generic.IEnumerable<View> Children => children;
		protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public int ChildCount => children.Count;
		public View GetChildAt (int i) => i >= 0 && i < children.Count ? children [i] : null;
		/// <summary>
		/// A child that already has a parent is added again here, while Android throws
		/// IllegalStateException.
		/// </summary>
		public virtual void AddView (View child) { child.Parent = this; children.Add (child); }
		public virtual void RemoveView (View child) { children.Remove (child); child.Parent = null; }
		public virtual void RemoveAllViews () { foreach (var c in children) c.Parent = null; children.Clear (); }
		internal override View Find (int id)
		{
			if (Id == id)
				return this;
			foreach (var c in children) {
				var v = c.Find (id);
				if (v != null)
					return v;
			}
			return null;
		}
	}
}
