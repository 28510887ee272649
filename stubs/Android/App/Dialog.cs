// Stand-in for Android.App.AlertDialog and AndroidX.AppCompat's AlertDialog: a shown dialog is listed with its
// title, message, items and buttons, and pressing a button or item (the start's typed commands) calls its handler.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;

namespace Android.App
{
	public class AlertDialog : Java.Lang.Object
	{
		static readonly List<AlertDialog> showing = new List<AlertDialog> ();
		public static IReadOnlyList<AlertDialog> Showing { get { lock (showing) return showing.ToArray (); } }

		public string Title { get; protected set; }
		public string Message { get; protected set; }
		public string [] Items { get; protected set; }
		public View View { get; protected set; }
		public bool Cancelable { get; protected set; } = true;
		public Dictionary<string, Action> Buttons { get; } = new Dictionary<string, Action> ();
		protected EventHandler<DialogClickEventArgs> itemClick;

		public T FindViewById<T> (int id) where T : View => View?.FindViewById<T> (id);
		public void Show () { lock (showing) if (!showing.Contains (this)) showing.Add (this); }
		public void Dismiss () { lock (showing) showing.Remove (this); }

		public void Press (string button)
		{
			Dismiss ();
			Buttons [button]?.Invoke ();
		}

		public void Pick (int which)
		{
			Dismiss ();
			itemClick?.Invoke (this, new DialogClickEventArgs (which));
		}

		public class Builder
		{
			protected readonly Context context;
			protected readonly AlertDialog dialog;
			public Builder (Context context) : this (context, new AlertDialog ()) { }
			protected Builder (Context context, AlertDialog dialog) { this.context = context; this.dialog = dialog; }

			public Builder SetTitle (string title) { dialog.Title = title; return this; }
			public Builder SetMessage (string message) { dialog.Message = message; return this; }
			public Builder SetCancelable (bool cancelable) { dialog.Cancelable = cancelable; return this; }
			public Builder SetItems (string [] items, EventHandler<DialogClickEventArgs> handler) { dialog.Items = items; dialog.itemClick = handler; return this; }
			public Builder SetView (int layoutResId) { dialog.View = LayoutInflater.From (context).Inflate (layoutResId, null, false); return this; }
			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (text, handler, -1);
			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (text, handler, -2);
			public Builder SetNeutralButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (text, handler, -3);

			Builder Button (string text, EventHandler<DialogClickEventArgs> handler, int which)
			{
				// Buttons are keyed by their text, so two buttons with the same text keep only the
				// last handler; Android keeps the positive, negative and neutral buttons apart.
				dialog.Buttons [text] = handler == null ? null : () => handler (dialog, new DialogClickEventArgs (which));
				return this;
			}

			/// <summary>
			/// The same dialog comes back on every call, whereas AlertDialog.Builder.create builds
			/// a new dialog each time.
			/// </summary>
			public AlertDialog Create () => dialog;
			public AlertDialog Show () { dialog.Show (); return dialog; }
		}
	}
}

namespace AndroidX.AppCompat.App
{
	public class AlertDialog : Android.App.AlertDialog
	{
		public new class Builder : Android.App.AlertDialog.Builder
		{
			public Builder (Context context) : base (context, new AlertDialog ()) { }
			public new Builder SetTitle (string title) { base.SetTitle (title); return this; }
			public new Builder SetMessage (string message) { base.SetMessage (message); return this; }
			public new Builder SetCancelable (bool cancelable) { base.SetCancelable (cancelable); return this; }
			public new Builder SetView (int layoutResId) { base.SetView (layoutResId); return this; }
			public new Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) { base.SetPositiveButton (text, handler); return this; }
			public new Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) { base.SetNegativeButton (text, handler); return this; }
			public new Builder SetNeutralButton (string text, EventHandler<DialogClickEventArgs> handler) { base.SetNeutralButton (text, handler); return this; }
			public new AlertDialog Create () => (AlertDialog) dialog;
			public new AlertDialog Show () { dialog.Show (); return (AlertDialog) dialog; }
		}
	}
}
