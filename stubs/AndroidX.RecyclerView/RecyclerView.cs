// Stand-in for the rest of the AndroidX.RecyclerView binding that AndroidX.RecyclerView.Widget/'s RecyclerView files name
// (compiled into it): its peer members, constructors and the nested types their signatures use.
// The Java side lays the adapter's items out as child rows of RowHeight pixels, one holder per item,
// and hands touches to the item touch listeners before a tap reaches the row under it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Java.Interop;
using Android.Runtime;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
	public partial class RecyclerView
	{
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("androidx/recyclerview/widget/RecyclerView", typeof (RecyclerView));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

		static Delegate cb_addOnItemTouchListener_Landroidx_recyclerview_widget_RecyclerView_OnItemTouchListener_;
		static Delegate cb_addOnScrollListener_Landroidx_recyclerview_widget_RecyclerView_OnScrollListener_;
		static Delegate cb_addRecyclerListener_Landroidx_recyclerview_widget_RecyclerView_RecyclerListener_;
		static Delegate cb_clearOnChildAttachStateChangeListeners;
		static Delegate cb_clearOnScrollListeners;
		static Delegate cb_computeHorizontalScrollExtent;
		static Delegate cb_computeHorizontalScrollOffset;
		static Delegate cb_computeHorizontalScrollRange;
		static Delegate cb_computeVerticalScrollExtent;
		static Delegate cb_computeVerticalScrollOffset;
		static Delegate cb_computeVerticalScrollRange;
		static Delegate cb_dispatchNestedPreScroll_IIarrayIarrayII;
		static Delegate cb_dispatchNestedScroll_IIIIarrayII;
		static Delegate cb_dispatchRestoreInstanceState_Landroid_util_SparseArray_;
		static Delegate cb_dispatchSaveInstanceState_Landroid_util_SparseArray_;
		static Delegate cb_drawChild_Landroid_graphics_Canvas_Landroid_view_View_J;
		static Delegate cb_findChildViewUnder_FF;
		static Delegate cb_findContainingItemView_Landroid_view_View_;

		public RecyclerView () { }
		public RecyclerView (Android.Content.Context context) : base (context) { }

		public const int NoPosition = -1;
		public const int RowHeight = 100;
		Adapter adapter;
		LayoutManager layoutManager;
		readonly List<ItemDecoration> decorations = new List<ItemDecoration> ();
		readonly List<IOnItemTouchListener> touchListeners = new List<IOnItemTouchListener> ();

		[ModuleInitializer]
		internal static void RegisterJavaSide ()
		{
			const string cls = "androidx/recyclerview/widget/RecyclerView";
			JavaSide.Method (cls, "addOnItemTouchListener.(Landroidx/recyclerview/widget/RecyclerView$OnItemTouchListener;)V", (self, a) => {
				((RecyclerView) self.Peer).touchListeners.Add ((IOnItemTouchListener) a [0].Object);
				return null;
			});
			// RecyclerView tests x and y against each child's bounds, but this ignores x and picks
			// child y / RowHeight, so y 250 gives child 2; a negative y gives null.
			JavaSide.Method (cls, "findChildViewUnder.(FF)Landroid/view/View;", (self, a) => {
				var r = (RecyclerView) self.Peer;
				return a [1].D < 0 ? null : r.GetChildAt ((int) (a [1].D / RowHeight));
			});
		}

		public void SetAdapter (Adapter value)
		{
			adapter?.Attached.Remove (this);
			adapter = value;
			adapter?.Attached.Add (this);
			Populate ();
		}

		public Adapter GetAdapter () => adapter;
		/// <summary>
		/// The value is only stored and rows are always stacked vertically, while RecyclerView lets
		/// the LayoutManager place them and requests a new layout.
		/// </summary>
		public void SetLayoutManager (LayoutManager value) { layoutManager = value; }
		public void AddItemDecoration (ItemDecoration decoration) { decorations.Add (decoration); Populate (); }
		public int GetChildAdapterPosition (View child) => child?.Parent == this ? Children.ToList ().IndexOf (child) : NoPosition;

		/// <summary>
		/// RecyclerView binds holders only for visible rows and recycles them, but here every item
		/// gets a new holder and view. Decoration offsets go into a discarded Rect and never move a
		/// row.
		/// </summary>
		internal void Populate ()
		{
			RemoveAllViews ();
			if (adapter == null)
				return;
			var state = new State ();
			for (int i = 0; i < adapter.ItemCount; i++) {
				var holder = adapter.OnCreateViewHolder (this, adapter.GetItemViewType (i));
				adapter.OnBindViewHolder (holder, i);
				AddView (holder.ItemView);
				holder.ItemView.Layout (0, i * RowHeight, Width, (i + 1) * RowHeight);
				foreach (var d in decorations)
					d.GetItemOffsets (new Android.Graphics.Rect (), holder.ItemView, this, state);
			}
		}

		/// <summary>
		/// Listeners only get OnInterceptTouchEvent, whereas RecyclerView also sends later events
		/// to the intercepting listener's OnTouchEvent.
		/// </summary>
		public override bool OnTouchEvent (MotionEvent e)
		{
			foreach (var l in touchListeners.ToList ())
				if (l.OnInterceptTouchEvent (this, e))
					return true;
			return e.Action == MotionEventActions.Up && FindChildViewUnder (e.GetX (), e.GetY ()) is View row && row.PerformClick ();
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$Adapter")]
		public abstract class Adapter : Java.Lang.Object
		{
			internal readonly List<RecyclerView> Attached = new List<RecyclerView> ();
			public abstract int ItemCount { get; }
			public virtual int GetItemViewType (int position) => 0;
			public abstract ViewHolder OnCreateViewHolder (ViewGroup parent, int viewType);
			public abstract void OnBindViewHolder (ViewHolder holder, int position);
			public void NotifyDataSetChanged () { foreach (var r in Attached.ToList ()) r.Populate (); }
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$ItemDecoration")]
		public abstract class ItemDecoration : Java.Lang.Object
		{
			public virtual void GetItemOffsets (Android.Graphics.Rect outRect, View view, RecyclerView parent, State state) { }
		}

		[Register ("findContainingItemView", "(Landroid/view/View;)Landroid/view/View;", "GetFindContainingItemView_Landroid_view_View_Handler")]
		public virtual unsafe View FindContainingItemView (View view)
		{
			const string __id = "findContainingItemView.(Landroid/view/View;)Landroid/view/View;";
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (view);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
		protected RecyclerView (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		[Register ("androidx/recyclerview/widget/RecyclerView$State")]
		public class State : Java.Lang.Object
		{
			public State () { }
			protected State (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$ViewHolder")]
		public abstract class ViewHolder : Java.Lang.Object
		{
			public View ItemView { get; }
			protected ViewHolder (View itemView) { ItemView = itemView; }
			protected ViewHolder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$LayoutManager")]
		public abstract class LayoutManager : Java.Lang.Object
		{
			protected LayoutManager () { }
			protected LayoutManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$OnScrollListener")]
		public abstract class OnScrollListener : Java.Lang.Object
		{
			protected OnScrollListener () { }
			protected OnScrollListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$OnItemTouchListener", DoNotGenerateAcw = true)]
		public interface IOnItemTouchListener : IJavaObject
		{
			bool OnInterceptTouchEvent (RecyclerView recyclerView, MotionEvent e);
			void OnRequestDisallowInterceptTouchEvent (bool disallow);
			void OnTouchEvent (RecyclerView recyclerView, MotionEvent e);
		}

		[Register ("androidx/recyclerview/widget/RecyclerView$OnChildAttachStateChangeListener", DoNotGenerateAcw = true)]
		public interface IOnChildAttachStateChangeListener : IJavaObject { }

		[Register ("androidx/recyclerview/widget/RecyclerView$RecyclerListener", DoNotGenerateAcw = true)]
		public interface IRecyclerListener : IJavaObject
		{
			void OnViewRecycled (ViewHolder holder);
		}

		public abstract partial class SmoothScroller
		{
			[Register ("androidx/recyclerview/widget/RecyclerView$SmoothScroller$Action")]
			public class Action : Java.Lang.Object
			{
				protected Action (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
			}
		}
	}

	public class LinearLayoutManager : RecyclerView.LayoutManager
	{
		public LinearLayoutManager (Android.Content.Context context) { }
	}

	public class GridLayoutManager : LinearLayoutManager
	{
		/// <summary>
		/// spanCount is ignored, while the library class lays items out in that many columns.
		/// </summary>
		public GridLayoutManager (Android.Content.Context context, int spanCount) : base (context) { }
	}

	public class DividerItemDecoration : RecyclerView.ItemDecoration
	{
		/// <summary>
		/// This draws nothing and ignores orientation, unlike the library class, which draws
		/// dividers between items.
		/// </summary>
		public DividerItemDecoration (Android.Content.Context context, int orientation) { }
	}
}
