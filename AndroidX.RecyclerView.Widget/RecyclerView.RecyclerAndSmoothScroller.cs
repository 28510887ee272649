/*
 * Exposes the recycling list widget's Java classes to C# as managed peers, and lets Java call back
 * into C# overrides. Calls from C# to Java build a small stack-allocated argument array and invoke
 * the Java method named by an id string through a static JniPeerMembers table. Java references
 * that come back are wrapped with GetObject. Calls from Java land in static n_ methods, whose
 * delegates are created lazily and cached by the handler getters named in each Register attribute.
 * The listener invoker wraps an existing Java listener, while the implementor is a Java-visible
 * object that turns each recycle callback into a C# event carrying RecyclerEventArgs.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AndroidX.RecyclerView.Widget {
	public partial class RecyclerView {

		public sealed partial class Recycler : global::Java.Lang.Object {
		
			/// <summary>
			/// The empty third Register argument names no handler getter, so Java has no route into
			/// a C# override of this method. Because the class is sealed there is no override to
			/// reach, and every call here goes only from C# out to Java.
			/// </summary>
			[global::Android.Runtime.Register ("getViewForPosition", "(I)Landroid/view/View;", "")]
			public unsafe global::Android.Views.View? GetViewForPosition (int position)
			{
				// The id pairs the Java method name with its JNI signature: here an int parameter
				// (I) and a View return type. _members uses it as the key to find the method, so a
				// mismatch shows up as a lookup failure at the first call rather than at build
				// time.
				const string __id = "getViewForPosition.(I)Landroid/view/View;";
				// One slot for the single int argument. It is allocated on the stack, so it needs
				// no freeing and is gone when the method returns. A primitive argument references
				// nothing managed, so no GC.KeepAlive is needed.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (position);
                // The Abstract invoke form dispatches on the object's real Java class, which fits
                // because no managed code can override this method.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// TransferLocalRef hands the returned local reference to the wrapper, which owns
				// and releases it from then on. A zero handle, meaning Java returned null, yields
				// null.
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} // GetViewForPosition
			
		
			[global::Android.Runtime.Register ("recycleView", "(Landroid/view/View;)V", "")]
			public unsafe void RecycleView (global::Android.Views.View? view)
			{
				const string __id = "recycleView.(Landroid/view/View;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null view becomes IntPtr.Zero, which Java sees as null; otherwise the
					// peer's JNI handle is passed, not a copy of the view.
					__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : view.Handle);
					_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
				} finally {
					// This runs in finally, so the view stays reachable until the Java call is
					// over even when that call throws. Without it the peer could be collected, and
					// its handle released, while Java is still using it.
					GC.KeepAlive (view);
				}
			} // RecycleView
			
		
			/// <summary>
			/// viewCount goes to Java unchecked, so any range rule is enforced on the Java side,
			/// not here.
			/// </summary>
			[global::Android.Runtime.Register ("setViewCacheSize", "(I)V", "")]
			public unsafe void SetViewCacheSize (int viewCount)
			{
				const string __id = "setViewCacheSize.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (viewCount);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} // SetViewCacheSize

			/// <summary>
			/// Built once for the type and binds the JNI class name to Recycler; each method above
			/// resolves its Java method through this table.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/recyclerview/widget/RecyclerView$Recycler", typeof (Recycler));
			
		} // RecyclerView.Recycler
		
		/// <summary>
		/// DoNotGenerateAcw means no Java class is produced for this type. It only wraps Java
		/// objects that already implement the listener interface.
		/// </summary>
		[global::Android.Runtime.Register ("androidx/recyclerview/widget/RecyclerView$RecyclerListener", DoNotGenerateAcw=true)]
		internal class IRecyclerListenerInvoker : global::Java.Lang.Object, global::AndroidX.RecyclerView.Widget.RecyclerView.IRecyclerListener {

			static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/recyclerview/widget/RecyclerView$RecyclerListener", typeof (IRecyclerListenerInvoker));

			/// <summary>
			/// Handle of the listener interface class. Validate uses it to test that a handle
			/// really implements the interface.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Unlike SmoothScroller, which reports its declared class, this reports class_ref, the
			/// concrete Java class of the wrapped instance.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the concrete Java class of the wrapped object, set once in the
			/// constructor and used to resolve method ids. It must be global rather than local so
			/// it stays valid after the constructor's JNI frame ends.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// new hides the base GetObject so callers get the listener interface type. An existing
			/// peer for the handle is reused when there is one, and transfer states who owns the
			/// handle afterwards.
			/// </summary>
			public static new global::AndroidX.RecyclerView.Widget.RecyclerView.IRecyclerListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.IRecyclerListener> (handle, transfer);
			}

			/// <summary>
			/// Called inside the base-constructor argument, so the type check happens before the
			/// base takes ownership of the handle. For example, a handle to a plain View throws
			/// InvalidCastException whose message names the View's Java class and the listener
			/// interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "androidx.recyclerview.widget.RecyclerView.RecyclerListener"));
				return handle;
			}

			public IRecyclerListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass yields a local reference. It is promoted to a global one and then
				// deleted, so no local reference is left in the caller's JNI frame and the class
				// reference outlives that frame.
				IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
				this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (local_ref);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_ref);
			}

			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Static, so one delegate serves every instance and stays rooted while native code
			/// holds a pointer to it. It is null until the handler getter first runs.
			/// </summary>
			static Delegate cb_onViewRecycled_Landroidx_recyclerview_widget_RecyclerView_ViewHolder_;
			/// <summary>
			/// Per-instance cache of the Java method id, IntPtr.Zero until OnViewRecycled first
			/// resolves it against class_ref.
			/// </summary>
			IntPtr id_onViewRecycled_Landroidx_recyclerview_widget_RecyclerView_ViewHolder_;
			
			/// <summary>
			/// Entry point when Java invokes onViewRecycled on a managed listener. Both handles are
			/// wrapped with DoNotTransfer because Java still owns those references. The
			/// null-forgiving operator checks nothing, so a null holder from Java reaches the C#
			/// method as null.
			/// </summary>
			static void n_OnViewRecycled_Landroidx_recyclerview_widget_RecyclerView_ViewHolder_ (IntPtr jnienv, IntPtr native__this, IntPtr native_viewHolder)
			{
				global::AndroidX.RecyclerView.Widget.RecyclerView.IRecyclerListener __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.IRecyclerListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder? viewHolder = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder> (native_viewHolder, JniHandleOwnership.DoNotTransfer);
				__this.OnViewRecycled (viewHolder!);
			}

			/// <summary>
			/// Creates the marshalling delegate on the first request and returns the cached one
			/// afterwards, so repeated requests share a single delegate.
			/// </summary>
			static Delegate GetOnViewRecycled_Landroidx_recyclerview_widget_RecyclerView_ViewHolder_Handler ()
			{
				if (cb_onViewRecycled_Landroidx_recyclerview_widget_RecyclerView_ViewHolder_ == null)
					cb_onViewRecycled_Landroidx_recyclerview_widget_RecyclerView_ViewHolder_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnViewRecycled_Landroidx_recyclerview_widget_RecyclerView_ViewHolder_);
				return cb_onViewRecycled_Landroidx_recyclerview_widget_RecyclerView_ViewHolder_;
			}

			/// <summary>
			/// Calls out to the wrapped Java listener. Unlike the Recycler methods, it goes through
			/// JNIEnv with a method id resolved once against class_ref, rather than through
			/// _members.
			/// </summary>
			public unsafe void OnViewRecycled (global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder? viewHolder)
			{
				if (id_onViewRecycled_Landroidx_recyclerview_widget_RecyclerView_ViewHolder_ == IntPtr.Zero)
					id_onViewRecycled_Landroidx_recyclerview_widget_RecyclerView_ViewHolder_ = JNIEnv.GetMethodID (class_ref, "onViewRecycled", "(Landroidx/recyclerview/widget/RecyclerView$ViewHolder;)V");
				JValue* __args = stackalloc JValue [1];
				// JValue carries the holder's handle; a null holder passes Java null.
				__args [0] = new JValue (viewHolder);
				JNIEnv.CallVoidMethod (Handle, id_onViewRecycled_Landroidx_recyclerview_widget_RecyclerView_ViewHolder_, __args);
			}

		}

		/// <summary>
		/// Event payload that the implementor builds for each recycle callback. The constructor
		/// stores the holder as given, without a null check.
		/// </summary>
		public class RecyclerEventArgs : global::System.EventArgs {
			public RecyclerEventArgs (global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder)
			{
				this.holder = holder;
			}

			global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder;
			public global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder Holder {
				get { return holder; }
			}
		}

		/// <summary>
		/// The Register name is the Java class that stands for this object on the Java side. That
		/// lets an instance be set as the widget's listener, and Java calls on it reach
		/// OnViewRecycled below.
		/// </summary>
		[global::Android.Runtime.Register ("mono/androidx/recyclerview/widget/RecyclerView_RecyclerListenerImplementor")]
		internal sealed class IRecyclerListenerImplementor : global::Java.Lang.Object, global::AndroidX.RecyclerView.Widget.RecyclerView.IRecyclerListener {
			/// <summary>
			/// Object passed as the sender to every handler; it is fixed at construction.
			/// </summary>
			object sender;

			/// <summary>
			/// Creation is split in two steps. StartCreateInstance returns a local reference to a
			/// new Java instance for the no-argument constructor, and the base adopts it with
			/// TransferLocalRef, so the base owns that reference from here on.
			/// </summary>
			public IRecyclerListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/androidx/recyclerview/widget/RecyclerView_RecyclerListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				// Finishes the Java side's construction once the handle is bound to this managed
				// object. It uses the same "()V" signature passed to StartCreateInstance, and the
				// two must match.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (this.Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Multicast delegate field. Subscribers are combined into it and removed from it
			/// directly, and null means there is no subscriber.
			/// </summary>
			public global::System.EventHandler<global::AndroidX.RecyclerView.Widget.RecyclerView.RecyclerEventArgs> Handler;

			public void OnViewRecycled (global::AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder viewHolder)
			{
				// Copying to a local before the null test means a handler removed on another
				// thread between the test and the call cannot turn the call into a null
				// invocation.
				var __h = Handler;
				// With no subscriber the callback does nothing; otherwise each call allocates a
				// fresh RecyclerEventArgs wrapping the holder Java passed.
				if (__h != null)
					__h (sender, new RecyclerView.RecyclerEventArgs (viewHolder));
			}

			/// <summary>
			/// Returns true when Handler is null, which is before the first subscription or after
			/// the last one is removed.
			/// </summary>
			internal static bool __IsEmpty (global::AndroidX.RecyclerView.Widget.RecyclerView.IRecyclerListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		[global::Android.Runtime.Register ("androidx/recyclerview/widget/RecyclerView$SmoothScroller", DoNotGenerateAcw=true)]
		public abstract partial class SmoothScroller : global::Java.Lang.Object {

			/// <summary>
			/// new hides the base member. It yields the handle of the Java SmoothScroller class
			/// from _members, shared by every subclass.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}
			
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used when wrapping a Java object that already exists; transfer decides whether the
			/// wrapper takes over the handle. The class is abstract, so only subclasses reach this
			/// constructor.
			/// </summary>
			protected SmoothScroller (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
			{
			}

			/// <summary>
			/// Each member that Java can call follows one shape: a static cached delegate, an n_
			/// method that Java calls, and a getter named in the member's Register attribute that
			/// creates the delegate on first use.
			/// </summary>
			static Delegate cb_getChildCount;
			
			/// <summary>
			/// Reached when Java calls getChildCount on an instance whose peer is managed. Reading
			/// the virtual property means a C# override answers Java; the base getter calls back
			/// out to Java.
			/// </summary>
			static int n_GetChildCount (IntPtr jnienv, IntPtr native__this) {
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.ChildCount;
			}

			static Delegate GetGetChildCountHandler ()
			{
				if (cb_getChildCount == null)
					cb_getChildCount = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetChildCount);
				return cb_getChildCount;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView.SmoothScroller']/method[@name='getChildCount' and count(parameter)=0]"
			public unsafe virtual int ChildCount {
				[global::Android.Runtime.Register ("getChildCount", "()I", "GetGetChildCountHandler")]
				get {
					const string __id = "getChildCount.()I";
					// The Virtual invoke form compares this object's managed type with
					// SmoothScroller. For a subclass it calls the Java method non-virtually, so a
					// C# override that calls base does not bounce back into itself through Java.
					// null means no arguments.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				}
			}
			
			static Delegate cb_isPendingInitialRun;
			
			/// <summary>
			/// The Java boolean comes back as a C# bool, so an override of IsPendingInitialRun
			/// answers Java here.
			/// </summary>
			static bool n_IsPendingInitialRun (IntPtr jnienv, IntPtr native__this) {
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.IsPendingInitialRun;
			}

			static Delegate GetIsPendingInitialRunHandler ()
			{
				if (cb_isPendingInitialRun == null)
					cb_isPendingInitialRun = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsPendingInitialRun);
				return cb_isPendingInitialRun;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView.SmoothScroller']/method[@name='isPendingInitialRun' and count(parameter)=0]"
			public unsafe virtual bool IsPendingInitialRun {
				[global::Android.Runtime.Register ("isPendingInitialRun", "()Z", "GetIsPendingInitialRunHandler")]
				get {
					const string __id = "isPendingInitialRun.()Z";
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				}
			}
			
			static Delegate cb_isRunning;
			
			/// <summary>
			/// Same inbound route for isRunning, so Java sees any C# override of IsRunning.
			/// </summary>
			static bool n_IsRunning (IntPtr jnienv, IntPtr native__this) {
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.IsRunning;
			}

			static Delegate GetIsRunningHandler ()
			{
				if (cb_isRunning == null)
					cb_isRunning = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRunning);
				return cb_isRunning;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView.SmoothScroller']/method[@name='isRunning' and count(parameter)=0]"
			public unsafe virtual bool IsRunning {
				[global::Android.Runtime.Register ("isRunning", "()Z", "GetIsRunningHandler")]
				get {
					const string __id = "isRunning.()Z";
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				}
			}
			
			static Delegate cb_getLayoutManager;
			
			static IntPtr n_GetLayoutManager (IntPtr jnienv, IntPtr native__this)
			{
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				// ToLocalJniHandle returns a new local reference for Java to own, or zero when the
				// property is null, which Java reads as null.
				return JNIEnv.ToLocalJniHandle (__this.LayoutManager);
			}

			static Delegate GetGetLayoutManagerHandler ()
			{
				if (cb_getLayoutManager == null)
					cb_getLayoutManager = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetLayoutManager);
				return cb_getLayoutManager;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView.SmoothScroller']/method[@name='getLayoutManager' and count(parameter)=0]"
			public unsafe virtual global::AndroidX.RecyclerView.Widget.RecyclerView.LayoutManager? LayoutManager {
				[global::Android.Runtime.Register ("getLayoutManager", "()Landroidx/recyclerview/widget/RecyclerView$LayoutManager;", "GetGetLayoutManagerHandler")]
				get {
					const string __id = "getLayoutManager.()Landroidx/recyclerview/widget/RecyclerView$LayoutManager;";
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
					// Wraps the returned layout manager and takes over its local reference; the
					// result is null when Java returns null.
					return global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.LayoutManager> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			
			static Delegate cb_getTargetPosition;
			
			/// <summary>
			/// Java's getTargetPosition lands here and reads the property, so an overridden getter
			/// answers.
			/// </summary>
			static int n_GetTargetPosition (IntPtr jnienv, IntPtr native__this)
			{
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return __this.TargetPosition;
			}

			/// <summary>
			/// Handler getter for the setter, named in the set accessor's Register attribute.
			/// </summary>
			static Delegate GetSetTargetPosition_IHandler ()
			{
				if (cb_setTargetPosition_I == null)
					cb_setTargetPosition_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetTargetPosition_I);
				return cb_setTargetPosition_I;
			}

			/// <summary>
			/// Java's setTargetPosition lands here; assigning the property runs any C# override of
			/// the setter.
			/// </summary>
			static void n_SetTargetPosition_I (IntPtr jnienv, IntPtr native__this, int position)
			{
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.TargetPosition = position;
			}

			static Delegate GetGetTargetPositionHandler ()
			{
				if (cb_getTargetPosition == null)
					cb_getTargetPosition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTargetPosition);
				return cb_getTargetPosition;
			}

			/// <summary>
			/// Delegate cache for the setter. It is declared after the methods that use it, which
			/// static fields allow.
			/// </summary>
			static Delegate cb_setTargetPosition_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView.SmoothScroller']/method[@name='getTargetPosition' and count(parameter)=0]"
			public unsafe virtual int TargetPosition {
				[global::Android.Runtime.Register ("getTargetPosition", "()I", "GetGetTargetPositionHandler")]
				get {
					const string __id = "getTargetPosition.()I";
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				}
				// The setter has its own Register attribute because Java has separate get and set
				// methods; both map to this one C# property.
				[global::Android.Runtime.Register ("setTargetPosition", "(I)V", "GetSetTargetPosition_IHandler")]
				set {
					const string __id = "setTargetPosition.(I)V";
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// value is passed as the single int; a negative or out-of-range position is
					// not checked here.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				}
			}
			
			static Delegate cb_computeScrollVectorForPosition_I;
			
			/// <summary>
			/// Java asks for the direction toward targetPosition. The override's PointF goes back
			/// as a new local reference, and a null vector goes back as Java null.
			/// </summary>
			static IntPtr n_ComputeScrollVectorForPosition_I (IntPtr jnienv, IntPtr native__this, int targetPosition)
			{
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.ComputeScrollVectorForPosition (targetPosition));
			}

			static Delegate GetComputeScrollVectorForPosition_IHandler ()
			{
				if (cb_computeScrollVectorForPosition_I == null)
					cb_computeScrollVectorForPosition_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_ComputeScrollVectorForPosition_I);
				return cb_computeScrollVectorForPosition_I;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView.SmoothScroller']/method[@name='computeScrollVectorForPosition' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("computeScrollVectorForPosition", "(I)Landroid/graphics/PointF;", "GetComputeScrollVectorForPosition_IHandler")]
			public virtual unsafe global::Android.Graphics.PointF? ComputeScrollVectorForPosition (int targetPosition)
			{
				// Calls Java directly when no C# override replaces this method, or when an
				// override calls base.
				const string __id = "computeScrollVectorForPosition.(I)Landroid/graphics/PointF;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (targetPosition);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			
			static Delegate cb_findViewByPosition_I;
			
			/// <summary>
			/// Same shape as the other callbacks: the view found, or null, goes back to Java as a
			/// fresh local reference.
			/// </summary>
			static IntPtr n_FindViewByPosition_I (IntPtr jnienv, IntPtr native__this, int position)
			{
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				return JNIEnv.ToLocalJniHandle (__this.FindViewByPosition (position));
			}

			static Delegate GetFindViewByPosition_IHandler ()
			{
				if (cb_findViewByPosition_I == null)
					cb_findViewByPosition_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_FindViewByPosition_I);
				return cb_findViewByPosition_I;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView.SmoothScroller']/method[@name='findViewByPosition' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("findViewByPosition", "(I)Landroid/view/View;", "GetFindViewByPosition_IHandler")]
			public virtual unsafe global::Android.Views.View? FindViewByPosition (int position)
			{
				const string __id = "findViewByPosition.(I)Landroid/view/View;";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (position);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
				// The wrapper owns the returned View's local reference; null means Java returned
				// no view for that position.
				return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			
			static Delegate cb_getChildPosition_Landroid_view_View_;
			
			/// <summary>
			/// The view arrives without ownership transfer, and the override's int result goes back
			/// to Java unchanged.
			/// </summary>
			static int n_GetChildPosition_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view)
			{
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.Views.View? view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
				return __this.GetChildPosition (view!);
			}

			static Delegate GetGetChildPosition_Landroid_view_View_Handler ()
			{
				if (cb_getChildPosition_Landroid_view_View_ == null)
					cb_getChildPosition_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int>) n_GetChildPosition_Landroid_view_View_);
				return cb_getChildPosition_Landroid_view_View_;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView.SmoothScroller']/method[@name='getChildPosition' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
			[global::Android.Runtime.Register ("getChildPosition", "(Landroid/view/View;)I", "GetGetChildPosition_Landroid_view_View_Handler")]
			public virtual unsafe int GetChildPosition (global::Android.Views.View? view)
			{
				const string __id = "getChildPosition.(Landroid/view/View;)I";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// null passes Java null; a non-null view passes its handle, and the finally
					// below keeps the view alive until the call returns.
					__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : view.Handle);
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
				} finally {
					GC.KeepAlive (view);
				}
			}
			
			static Delegate cb_instantScrollToPosition_I;
			
			/// <summary>
			/// Java's instantScrollToPosition lands here, so an override can intercept the jump.
			/// </summary>
			static void n_InstantScrollToPosition_I (IntPtr jnienv, IntPtr native__this, int position)
			{
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.InstantScrollToPosition (position);
			}

			static Delegate GetInstantScrollToPosition_IHandler ()
			{
				if (cb_instantScrollToPosition_I == null)
					cb_instantScrollToPosition_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_InstantScrollToPosition_I);
				return cb_instantScrollToPosition_I;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView.SmoothScroller']/method[@name='instantScrollToPosition' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("instantScrollToPosition", "(I)V", "GetInstantScrollToPosition_IHandler")]
			public virtual unsafe void InstantScrollToPosition (int position)
			{
				const string __id = "instantScrollToPosition.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (position);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
			
			static Delegate cb_normalize_Landroid_graphics_PointF_;
			
			/// <summary>
			/// Java's normalize lands here. The vector wrapper does not own its handle, so the
			/// PointF the override changes is the same object Java passed in.
			/// </summary>
			static void n_Normalize_Landroid_graphics_PointF_ (IntPtr jnienv, IntPtr native__this, IntPtr native_scrollVector)
			{
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.Graphics.PointF? scrollVector = global::Java.Lang.Object.GetObject<global::Android.Graphics.PointF> (native_scrollVector, JniHandleOwnership.DoNotTransfer);
				__this.Normalize (scrollVector!);
			}

			static Delegate GetNormalize_Landroid_graphics_PointF_Handler ()
			{
				if (cb_normalize_Landroid_graphics_PointF_ == null)
					cb_normalize_Landroid_graphics_PointF_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Normalize_Landroid_graphics_PointF_);
				return cb_normalize_Landroid_graphics_PointF_;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView.SmoothScroller']/method[@name='normalize' and count(parameter)=1 and parameter[1][@type='android.graphics.PointF']]"
			[global::Android.Runtime.Register ("normalize", "(Landroid/graphics/PointF;)V", "GetNormalize_Landroid_graphics_PointF_Handler")]
			protected unsafe virtual void Normalize (global::Android.Graphics.PointF? scrollVector)
			{
				// In AndroidX, normalize divides both components by the vector's length. For
				// example, (3, 4) has length 5 and becomes (0.6, 0.8).
				const string __id = "normalize.(Landroid/graphics/PointF;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((scrollVector == null) ? IntPtr.Zero : scrollVector.Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (scrollVector);
				}
			}
			
			static Delegate cb_onChildAttachedToWindow_Landroid_view_View_;
			
			/// <summary>
			/// Java's onChildAttachedToWindow lands here, so an override sees each child view as it
			/// attaches.
			/// </summary>
			static void n_OnChildAttachedToWindow_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_child)
			{
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.Views.View? child = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_child, JniHandleOwnership.DoNotTransfer);
				__this.OnChildAttachedToWindow (child!);
			}

			static Delegate GetOnChildAttachedToWindow_Landroid_view_View_Handler ()
			{
				if (cb_onChildAttachedToWindow_Landroid_view_View_ == null)
					cb_onChildAttachedToWindow_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnChildAttachedToWindow_Landroid_view_View_);
				return cb_onChildAttachedToWindow_Landroid_view_View_;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView.SmoothScroller']/method[@name='onChildAttachedToWindow' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
			[global::Android.Runtime.Register ("onChildAttachedToWindow", "(Landroid/view/View;)V", "GetOnChildAttachedToWindow_Landroid_view_View_Handler")]
			protected unsafe virtual void OnChildAttachedToWindow (global::Android.Views.View? child)
			{
				// Protected call out to Java, reached when an override calls base or when there is
				// no override.
				const string __id = "onChildAttachedToWindow.(Landroid/view/View;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((child == null) ? IntPtr.Zero : child.Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (child);
				}
			}
			
			/// <summary>
			/// Delegate cache for the seek-step callback. OnSeekTargetStep is abstract, so every
			/// concrete subclass must implement it, and this route is how Java reaches that
			/// implementation.
			/// </summary>
			static Delegate cb_onSeekTargetStep_IILandroidx_recyclerview_widget_RecyclerView_State_Landroidx_recyclerview_widget_RecyclerView_SmoothScroller_Action_;
			
			/// <summary>
			/// dx and dy arrive as plain ints. state and action are wrapped without taking
			/// ownership, since Java keeps those references for the duration of its call.
			/// </summary>
			static void n_OnSeekTargetStep_IILandroidx_recyclerview_widget_RecyclerView_State_Landroidx_recyclerview_widget_RecyclerView_SmoothScroller_Action_ (IntPtr jnienv, IntPtr native__this, int dx, int dy, IntPtr native_state, IntPtr native_action)
			{
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::AndroidX.RecyclerView.Widget.RecyclerView.State? state = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.State> (native_state, JniHandleOwnership.DoNotTransfer);
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller.Action? action = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller.Action> (native_action, JniHandleOwnership.DoNotTransfer);
				__this.OnSeekTargetStep (dx, dy, state!, action!);
			}

			static Delegate GetOnSeekTargetStep_IILandroidx_recyclerview_widget_RecyclerView_State_Landroidx_recyclerview_widget_RecyclerView_SmoothScroller_Action_Handler ()
			{
				if (cb_onSeekTargetStep_IILandroidx_recyclerview_widget_RecyclerView_State_Landroidx_recyclerview_widget_RecyclerView_SmoothScroller_Action_ == null)
					cb_onSeekTargetStep_IILandroidx_recyclerview_widget_RecyclerView_State_Landroidx_recyclerview_widget_RecyclerView_SmoothScroller_Action_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, IntPtr, IntPtr>) n_OnSeekTargetStep_IILandroidx_recyclerview_widget_RecyclerView_State_Landroidx_recyclerview_widget_RecyclerView_SmoothScroller_Action_);
				return cb_onSeekTargetStep_IILandroidx_recyclerview_widget_RecyclerView_State_Landroidx_recyclerview_widget_RecyclerView_SmoothScroller_Action_;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView.SmoothScroller']/method[@name='onSeekTargetStep' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='androidx.recyclerview.widget.RecyclerView.State'] and parameter[4][@type='androidx.recyclerview.widget.RecyclerView.SmoothScroller.Action']]"
			[global::Android.Runtime.Register ("onSeekTargetStep", "(IILandroidx/recyclerview/widget/RecyclerView$State;Landroidx/recyclerview/widget/RecyclerView$SmoothScroller$Action;)V", "GetOnSeekTargetStep_IILandroidx_recyclerview_widget_RecyclerView_State_Landroidx_recyclerview_widget_RecyclerView_SmoothScroller_Action_Handler")]
			protected abstract void OnSeekTargetStep (int dx, int dy, global::AndroidX.RecyclerView.Widget.RecyclerView.State state, global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller.Action action);
			
			/// <summary>
			/// OnStart, OnStop and OnTargetFound are abstract as well, so their n_ methods always
			/// run subclass code and there is no base implementation that calls out to Java.
			/// </summary>
			static Delegate cb_onStart;
			
			/// <summary>
			/// Java's onStart lands here with no arguments besides the instance.
			/// </summary>
			static void n_OnStart (IntPtr jnienv, IntPtr native__this)
			{
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnStart ();
			}

			static Delegate GetOnStartHandler ()
			{
				if (cb_onStart == null)
					cb_onStart = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnStart);
				return cb_onStart;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView.SmoothScroller']/method[@name='onStart' and count(parameter)=0]"
			[global::Android.Runtime.Register ("onStart", "()V", "GetOnStartHandler")]
			protected abstract void OnStart ();
			
			static Delegate cb_onStop;
			
			/// <summary>
			/// Java's onStop lands here in the same way.
			/// </summary>
			static void n_OnStop (IntPtr jnienv, IntPtr native__this)
			{
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				__this.OnStop ();
			}

			static Delegate GetOnStopHandler ()
			{
				if (cb_onStop == null)
					cb_onStop = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnStop);
				return cb_onStop;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView.SmoothScroller']/method[@name='onStop' and count(parameter)=0]"
			[global::Android.Runtime.Register ("onStop", "()V", "GetOnStopHandler")]
			protected abstract void OnStop ();
			
			static Delegate cb_onTargetFound_Landroid_view_View_Landroidx_recyclerview_widget_RecyclerView_State_Landroidx_recyclerview_widget_RecyclerView_SmoothScroller_Action_;
			
			/// <summary>
			/// Three reference arguments, each wrapped with DoNotTransfer. The null-forgiving
			/// operators check nothing, so a null view from Java reaches OnTargetFound as null.
			/// </summary>
			static void n_OnTargetFound_Landroid_view_View_Landroidx_recyclerview_widget_RecyclerView_State_Landroidx_recyclerview_widget_RecyclerView_SmoothScroller_Action_ (IntPtr jnienv, IntPtr native__this, IntPtr native_view, IntPtr native_state, IntPtr native_action)
			{
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Android.Views.View? view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
				global::AndroidX.RecyclerView.Widget.RecyclerView.State? state = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.State> (native_state, JniHandleOwnership.DoNotTransfer);
				global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller.Action? action = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller.Action> (native_action, JniHandleOwnership.DoNotTransfer);
				__this.OnTargetFound (view!, state!, action!);
			}

			static Delegate GetOnTargetFound_Landroid_view_View_Landroidx_recyclerview_widget_RecyclerView_State_Landroidx_recyclerview_widget_RecyclerView_SmoothScroller_Action_Handler ()
			{
				if (cb_onTargetFound_Landroid_view_View_Landroidx_recyclerview_widget_RecyclerView_State_Landroidx_recyclerview_widget_RecyclerView_SmoothScroller_Action_ == null)
					cb_onTargetFound_Landroid_view_View_Landroidx_recyclerview_widget_RecyclerView_State_Landroidx_recyclerview_widget_RecyclerView_SmoothScroller_Action_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_OnTargetFound_Landroid_view_View_Landroidx_recyclerview_widget_RecyclerView_State_Landroidx_recyclerview_widget_RecyclerView_SmoothScroller_Action_);
				return cb_onTargetFound_Landroid_view_View_Landroidx_recyclerview_widget_RecyclerView_State_Landroidx_recyclerview_widget_RecyclerView_SmoothScroller_Action_;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView.SmoothScroller']/method[@name='onTargetFound' and count(parameter)=3 and parameter[1][@type='android.view.View'] and parameter[2][@type='androidx.recyclerview.widget.RecyclerView.State'] and parameter[3][@type='androidx.recyclerview.widget.RecyclerView.SmoothScroller.Action']]"
			[global::Android.Runtime.Register ("onTargetFound", "(Landroid/view/View;Landroidx/recyclerview/widget/RecyclerView$State;Landroidx/recyclerview/widget/RecyclerView$SmoothScroller$Action;)V", "GetOnTargetFound_Landroid_view_View_Landroidx_recyclerview_widget_RecyclerView_State_Landroidx_recyclerview_widget_RecyclerView_SmoothScroller_Action_Handler")]
			protected abstract void OnTargetFound (global::Android.Views.View view, global::AndroidX.RecyclerView.Widget.RecyclerView.State state, global::AndroidX.RecyclerView.Widget.RecyclerView.SmoothScroller.Action action);
		} // RecyclerView.SmoothScroller
	} // RecyclerView
} // AndroidX.RecyclerView.Widget
