// Stand-in for the rest of the AndroidX.RecyclerView binding that 003's RecyclerView pieces name
// (compiled into 003): its peer members, constructors and the nested types their signatures use.
using System;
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
		public interface IOnItemTouchListener : IJavaObject { }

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
}
