// Stand-in for Android.Views.View and ViewGroup: a tree of views with ids, visibility and click events.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

	[Register ("android/view/View")]
	public class View : Java.Lang.Object
	{
		public View () { }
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

		protected virtual void DispatchSaveInstanceState (Android.Util.SparseArray container) { }
		protected virtual void DispatchRestoreInstanceState (Android.Util.SparseArray container) { }

		public virtual T FindViewById<T> (int id) where T : View => Find (id) as T;
		public View FindViewById (int id) => Find (id);
		internal virtual View Find (int id) => Id == id ? this : null;
	}

	[Register ("android/view/ViewGroup")]
	public abstract class ViewGroup : View
	{
		readonly List<View> children = new List<View> ();
		protected ViewGroup () { }
		protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public int ChildCount => children.Count;
		public View GetChildAt (int i) => i >= 0 && i < children.Count ? children [i] : null;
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
