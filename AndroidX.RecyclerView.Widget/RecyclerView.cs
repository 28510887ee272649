/*
 * Exposes the Java scrolling list widget to managed code in both directions. Each public method
 * puts its arguments into a stack-allocated JNI argument array and calls the Java method through
 * _members.InstanceMethods. The Java method is found by a constant string holding its name and JNI
 * signature. Object arguments cross as their JNI handles, and null crosses as a zero handle. For
 * overridable methods, a static Get...Handler builds and caches a delegate to an n_ method, which
 * turns the raw handles Java passes back into managed objects and calls the virtual managed
 * method, so managed overrides run when Java calls the method. Array arguments are copied into
 * fresh Java arrays before the call and copied back afterwards, and GC.KeepAlive in finally blocks
 * keeps argument wrappers reachable until Java returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace AndroidX.RecyclerView.Widget
{
	// Metadata.xml XPath class reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']"
	[global::Android.Runtime.Register ("androidx/recyclerview/widget/RecyclerView", DoNotGenerateAcw=true)]
	public partial class RecyclerView : global::Android.Views.ViewGroup, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='addOnChildAttachStateChangeListener' and count(parameter)=1 and parameter[1][@type='androidx.recyclerview.widget.RecyclerView.OnChildAttachStateChangeListener']]"
		[global::Android.Runtime.Register ("addOnChildAttachStateChangeListener", "(Landroidx/recyclerview/widget/RecyclerView$OnChildAttachStateChangeListener;)V", "GetAddOnChildAttachStateChangeListener_Landroidx_recyclerview_widget_RecyclerView_OnChildAttachStateChangeListener_Handler")]
		public virtual unsafe void AddOnChildAttachStateChangeListener (global::AndroidX.RecyclerView.Widget.RecyclerView.IOnChildAttachStateChangeListener? listener)
		{
			// Name and JNI signature joined by a dot: one object parameter of the child-attach
			// listener type, V for a void return. The Java-side method lookup uses this exact
			// text, so a mismatch with the Java declaration makes the call fail at runtime rather
			// than at compile time.
			const global::System.String __id = "addOnChildAttachStateChangeListener.(Landroidx/recyclerview/widget/RecyclerView$OnChildAttachStateChangeListener;)V";
			try {
				// stackalloc gives a one-slot argument buffer that lives only for this call, so
				// nothing is heap-allocated per call. The slot count has to equal the parameter
				// count in the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener becomes a zero handle, which Java sees as null. Any other
				// listener is cast to Java.Lang.Object to read its Handle, so a listener
				// implementation that does not derive from Java.Lang.Object throws
				// InvalidCastException here before Java is reached.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// Virtual dispatch lets a Java-side override of
				// addOnChildAttachStateChangeListener run. The listener collection itself is kept
				// by the Java widget; this method stores nothing on the managed side.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The argument array holds only the raw handle, which the garbage collector does
				// not track. Without this call the listener wrapper could be collected while Java
				// is still using it.
				global::System.GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Java reaches managed code through the delegate this returns. It is built on the first
		/// call and cached in a static field, so every later call returns that same instance. The
		/// _JniMarshal_PPL_V cast fixes the native shape: env pointer, this pointer, one object
		/// handle, void return.
		/// </summary>
		static Delegate GetAddOnItemTouchListener_Landroidx_recyclerview_widget_RecyclerView_OnItemTouchListener_Handler ()
		{
			// A null field means no delegate has been built yet. CreateDelegate wraps the n_
			// method so that a managed exception is handled at the boundary instead of unwinding
			// through Java frames.
			if (cb_addOnItemTouchListener_Landroidx_recyclerview_widget_RecyclerView_OnItemTouchListener_ == null)
				cb_addOnItemTouchListener_Landroidx_recyclerview_widget_RecyclerView_OnItemTouchListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOnItemTouchListener_Landroidx_recyclerview_widget_RecyclerView_OnItemTouchListener_);
			// Returning the cached field keeps the delegate referenced from a static, so it stays
			// alive as long as Java may call it.
			return cb_addOnItemTouchListener_Landroidx_recyclerview_widget_RecyclerView_OnItemTouchListener_;
		}

		/// <summary>
		/// jnienv is the JNI environment of the calling thread, native__this the Java widget being
		/// called, and native_listener the raw listener handle. All three are plain pointers until
		/// wrapped below.
		/// </summary>
		static void n_AddOnItemTouchListener_Landroidx_recyclerview_widget_RecyclerView_OnItemTouchListener_ (nint jnienv, nint native__this, nint native_listener)
		{
			// DoNotTransfer leaves the incoming local reference owned by Java, so GetObject
			// neither deletes it nor takes it over. The lookup finds the managed object already
			// tied to that Java widget where one exists.
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the handle as the managed listener interface. If the listener began as a
			// managed object, its existing wrapper is returned instead of a new proxy.
			global::AndroidX.RecyclerView.Widget.RecyclerView.IOnItemTouchListener listener = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.IOnItemTouchListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			// This call goes through the virtual method, so a managed subclass override runs
			// first. The base implementation sends the call back to Java, and
			// InvokeVirtualVoidMethod then calls the Java method non-virtually for managed
			// subclasses, which stops the round trip from looping.
			__this.AddOnItemTouchListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='addOnItemTouchListener' and count(parameter)=1 and parameter[1][@type='androidx.recyclerview.widget.RecyclerView.OnItemTouchListener']]"
		[global::Android.Runtime.Register ("addOnItemTouchListener", "(Landroidx/recyclerview/widget/RecyclerView$OnItemTouchListener;)V", "GetAddOnItemTouchListener_Landroidx_recyclerview_widget_RecyclerView_OnItemTouchListener_Handler")]
		public virtual unsafe void AddOnItemTouchListener (global::AndroidX.RecyclerView.Widget.RecyclerView.IOnItemTouchListener? listener)
		{
			// Same single-listener shape as the child-attach method: one OnItemTouchListener
			// object in, nothing returned.
			const global::System.String __id = "addOnItemTouchListener.(Landroidx/recyclerview/widget/RecyclerView$OnItemTouchListener;)V";
			try {
				// One slot, matching the single parameter in the signature above.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Touch listeners are interfaces, so the cast to Java.Lang.Object only succeeds
				// for implementations that derive from it.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// Registration order is kept by the Java widget. Adding the same listener twice is
				// handled entirely by Java, because this wrapper does not check for duplicates.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Released only after Java has returned, even if the call threw.
				global::System.GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Builds and caches the delegate for addOnScrollListener calls coming from Java. It uses
		/// the same one-object, void-return native shape as the touch-listener handler.
		/// </summary>
		static Delegate GetAddOnScrollListener_Landroidx_recyclerview_widget_RecyclerView_OnScrollListener_Handler ()
		{
			// The first call fills the field; each later call reuses it.
			if (cb_addOnScrollListener_Landroidx_recyclerview_widget_RecyclerView_OnScrollListener_ == null)
				cb_addOnScrollListener_Landroidx_recyclerview_widget_RecyclerView_OnScrollListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddOnScrollListener_Landroidx_recyclerview_widget_RecyclerView_OnScrollListener_);
			return cb_addOnScrollListener_Landroidx_recyclerview_widget_RecyclerView_OnScrollListener_;
		}

		/// <summary>
		/// Java enters here with the widget and scroll-listener handles.
		/// </summary>
		static void n_AddOnScrollListener_Landroidx_recyclerview_widget_RecyclerView_OnScrollListener_ (nint jnienv, nint native__this, nint native_listener)
		{
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// OnScrollListener is a class rather than an interface, so the handle is wrapped as
			// that class type. A Java subclass instance then appears as the managed class.
			global::AndroidX.RecyclerView.Widget.RecyclerView.OnScrollListener listener = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.OnScrollListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			// Forwards to the virtual method, so a managed override can intercept listener
			// registration.
			__this.AddOnScrollListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='addOnScrollListener' and count(parameter)=1 and parameter[1][@type='androidx.recyclerview.widget.RecyclerView.OnScrollListener']]"
		[global::Android.Runtime.Register ("addOnScrollListener", "(Landroidx/recyclerview/widget/RecyclerView$OnScrollListener;)V", "GetAddOnScrollListener_Landroidx_recyclerview_widget_RecyclerView_OnScrollListener_Handler")]
		public virtual unsafe void AddOnScrollListener (global::AndroidX.RecyclerView.Widget.RecyclerView.OnScrollListener? listener)
		{
			// Signature ending in V: the Java method returns nothing, so nothing is read back.
			const global::System.String __id = "addOnScrollListener.(Landroidx/recyclerview/widget/RecyclerView$OnScrollListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The listener's Handle identifies the Java object that will receive the scroll
				// callbacks.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : listener.Handle);
				// The Java widget keeps the reference to the listener. That reference is separate
				// from this call's KeepAlive.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Covers only the duration of this call; how long the listener lives afterwards
				// depends on the Java widget's reference.
				global::System.GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate for addRecyclerListener calls from Java, created once and cached.
		/// </summary>
		static Delegate GetAddRecyclerListener_Landroidx_recyclerview_widget_RecyclerView_RecyclerListener_Handler ()
		{
			// A null field triggers creation; a set field is returned as is.
			if (cb_addRecyclerListener_Landroidx_recyclerview_widget_RecyclerView_RecyclerListener_ == null)
				cb_addRecyclerListener_Landroidx_recyclerview_widget_RecyclerView_RecyclerListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddRecyclerListener_Landroidx_recyclerview_widget_RecyclerView_RecyclerListener_);
			return cb_addRecyclerListener_Landroidx_recyclerview_widget_RecyclerView_RecyclerListener_;
		}

		/// <summary>
		/// The listener here is notified about recycled item views; its handle arrives raw.
		/// </summary>
		static void n_AddRecyclerListener_Landroidx_recyclerview_widget_RecyclerView_RecyclerListener_ (nint jnienv, nint native__this, nint native_listener)
		{
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wrapped through the IRecyclerListener interface type.
			global::AndroidX.RecyclerView.Widget.RecyclerView.IRecyclerListener listener = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView.IRecyclerListener> (native_listener, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches to the possibly overridden managed method.
			__this.AddRecyclerListener (listener);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='addRecyclerListener' and count(parameter)=1 and parameter[1][@type='androidx.recyclerview.widget.RecyclerView.RecyclerListener']]"
		[global::Android.Runtime.Register ("addRecyclerListener", "(Landroidx/recyclerview/widget/RecyclerView$RecyclerListener;)V", "GetAddRecyclerListener_Landroidx_recyclerview_widget_RecyclerView_RecyclerListener_Handler")]
		public virtual unsafe void AddRecyclerListener (global::AndroidX.RecyclerView.Widget.RecyclerView.IRecyclerListener? listener)
		{
			// One RecyclerListener object parameter, void return.
			const global::System.String __id = "addRecyclerListener.(Landroidx/recyclerview/widget/RecyclerView$RecyclerListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null handling matches the other add methods: a zero handle stands for null.
				__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// Dispatches to the Java widget's addRecyclerListener.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the managed listener alive until the JNI call completes.
				global::System.GC.KeepAlive (listener);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PP_V carries only env and this, with no arguments and a void return, for the
		/// parameterless clear call.
		/// </summary>
		static Delegate GetClearOnChildAttachStateChangeListenersHandler ()
		{
			// Built lazily on first request.
			if (cb_clearOnChildAttachStateChangeListeners == null)
				cb_clearOnChildAttachStateChangeListeners = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearOnChildAttachStateChangeListeners);
			return cb_clearOnChildAttachStateChangeListeners;
		}

		/// <summary>
		/// No arguments besides the environment and the widget handle.
		/// </summary>
		static void n_ClearOnChildAttachStateChangeListeners (nint jnienv, nint native__this)
		{
			// Only the receiver needs wrapping, because there are no parameters.
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A managed override can run extra work around the clear.
			__this.ClearOnChildAttachStateChangeListeners ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='clearOnChildAttachStateChangeListeners' and count(parameter)=0]"
		[global::Android.Runtime.Register ("clearOnChildAttachStateChangeListeners", "()V", "GetClearOnChildAttachStateChangeListenersHandler")]
		public virtual unsafe void ClearOnChildAttachStateChangeListeners ()
		{
			// "()V": no parameters, no return value.
			const global::System.String __id = "clearOnChildAttachStateChangeListeners.()V";
			// A null argument pointer is how a zero-parameter call is made. No stackalloc or
			// KeepAlive is needed because no managed object crosses over.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate for clearOnScrollListeners calls from Java, cached after the first build.
		/// </summary>
		static Delegate GetClearOnScrollListenersHandler ()
		{
			// Same lazy fill as the other handler getters.
			if (cb_clearOnScrollListeners == null)
				cb_clearOnScrollListeners = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearOnScrollListeners);
			return cb_clearOnScrollListeners;
		}

		/// <summary>
		/// Entry point for Java calls to clearOnScrollListeners.
		/// </summary>
		static void n_ClearOnScrollListeners (nint jnienv, nint native__this)
		{
			// Finds or creates the managed wrapper for the widget.
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Runs the managed override if there is one.
			__this.ClearOnScrollListeners ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='clearOnScrollListeners' and count(parameter)=0]"
		[global::Android.Runtime.Register ("clearOnScrollListeners", "()V", "GetClearOnScrollListenersHandler")]
		public virtual unsafe void ClearOnScrollListeners ()
		{
			// Parameterless, void signature.
			const global::System.String __id = "clearOnScrollListeners.()V";
			// Clears the listeners held by the Java widget. Listener objects held elsewhere in
			// managed code are untouched.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PP_I: env and this in, a 32-bit int out.
		/// </summary>
		static Delegate GetComputeHorizontalScrollExtentHandler ()
		{
			// Cached after the first creation.
			if (cb_computeHorizontalScrollExtent == null)
				cb_computeHorizontalScrollExtent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ComputeHorizontalScrollExtent);
			return cb_computeHorizontalScrollExtent;
		}

		/// <summary>
		/// Extent, offset and range are the three values Android scroll bars are drawn from. Java
		/// asks for them through these entry points when it lays out the horizontal scroll bar.
		/// </summary>
		static int n_ComputeHorizontalScrollExtent (nint jnienv, nint native__this)
		{
			// Wraps the receiver so the virtual managed method can be called.
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The int goes back to Java unchanged as a jint.
			return __this.ComputeHorizontalScrollExtent ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='computeHorizontalScrollExtent' and count(parameter)=0]"
		[global::Android.Runtime.Register ("computeHorizontalScrollExtent", "()I", "GetComputeHorizontalScrollExtentHandler")]
		public virtual unsafe int ComputeHorizontalScrollExtent ()
		{
			// "()I": no parameters, int return.
			const global::System.String __id = "computeHorizontalScrollExtent.()I";
			// The Java int comes back directly as the result. No object handle is created, so
			// nothing has to be released. Extent is the visible part of the scrollable length.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate for horizontal scroll offset queries from Java.
		/// </summary>
		static Delegate GetComputeHorizontalScrollOffsetHandler ()
		{
			// Built once, then reused.
			if (cb_computeHorizontalScrollOffset == null)
				cb_computeHorizontalScrollOffset = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ComputeHorizontalScrollOffset);
			return cb_computeHorizontalScrollOffset;
		}

		/// <summary>
		/// Java calls this when it needs the current horizontal position.
		/// </summary>
		static int n_ComputeHorizontalScrollOffset (nint jnienv, nint native__this)
		{
			// The receiver is resolved the same way as in every other n_ method.
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// For example, range 2000, extent 500 and offset 750 put the scroll bar thumb at 750 /
			// 2000 = 37.5% along the track, with a length of 25%.
			return __this.ComputeHorizontalScrollOffset ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='computeHorizontalScrollOffset' and count(parameter)=0]"
		[global::Android.Runtime.Register ("computeHorizontalScrollOffset", "()I", "GetComputeHorizontalScrollOffsetHandler")]
		public virtual unsafe int ComputeHorizontalScrollOffset ()
		{
			// No arguments; returns the horizontal offset as an int.
			const global::System.String __id = "computeHorizontalScrollOffset.()I";
			// Virtual invoke, so a Java-side override of computeHorizontalScrollOffset supplies
			// the value.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate for horizontal range queries, cached in its own static field.
		/// </summary>
		static Delegate GetComputeHorizontalScrollRangeHandler ()
		{
			// Initialised on first use.
			if (cb_computeHorizontalScrollRange == null)
				cb_computeHorizontalScrollRange = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ComputeHorizontalScrollRange);
			return cb_computeHorizontalScrollRange;
		}

		/// <summary>
		/// Range is the full scrollable width that the offset and extent are measured against.
		/// </summary>
		static int n_ComputeHorizontalScrollRange (nint jnienv, nint native__this)
		{
			// Resolves the managed receiver.
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A managed override's int reaches Java unchanged.
			return __this.ComputeHorizontalScrollRange ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='computeHorizontalScrollRange' and count(parameter)=0]"
		[global::Android.Runtime.Register ("computeHorizontalScrollRange", "()I", "GetComputeHorizontalScrollRangeHandler")]
		public virtual unsafe int ComputeHorizontalScrollRange ()
		{
			// int-returning, parameterless signature.
			const global::System.String __id = "computeHorizontalScrollRange.()I";
			// With a range of 0 there is nothing to scroll. How Java draws that case is decided on
			// the Java side.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Vertical counterparts follow the same pattern as the horizontal ones above, using the
		/// PP_I shape.
		/// </summary>
		static Delegate GetComputeVerticalScrollExtentHandler ()
		{
			// Lazy creation.
			if (cb_computeVerticalScrollExtent == null)
				cb_computeVerticalScrollExtent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ComputeVerticalScrollExtent);
			return cb_computeVerticalScrollExtent;
		}

		/// <summary>
		/// Java's request for the visible vertical length ends up here.
		/// </summary>
		static int n_ComputeVerticalScrollExtent (nint jnienv, nint native__this)
		{
			// The widget handle is wrapped before the call.
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed result to Java.
			return __this.ComputeVerticalScrollExtent ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='computeVerticalScrollExtent' and count(parameter)=0]"
		[global::Android.Runtime.Register ("computeVerticalScrollExtent", "()I", "GetComputeVerticalScrollExtentHandler")]
		public virtual unsafe int ComputeVerticalScrollExtent ()
		{
			// No parameters; returns an int extent.
			const global::System.String __id = "computeVerticalScrollExtent.()I";
			// Result of the Java computeVerticalScrollExtent.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate for vertical offset queries.
		/// </summary>
		static Delegate GetComputeVerticalScrollOffsetHandler ()
		{
			// Created once.
			if (cb_computeVerticalScrollOffset == null)
				cb_computeVerticalScrollOffset = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ComputeVerticalScrollOffset);
			return cb_computeVerticalScrollOffset;
		}

		/// <summary>
		/// Entry point for the vertical position query.
		/// </summary>
		static int n_ComputeVerticalScrollOffset (nint jnienv, nint native__this)
		{
			// Resolves the managed widget.
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The managed implementation supplies the vertical offset.
			return __this.ComputeVerticalScrollOffset ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='computeVerticalScrollOffset' and count(parameter)=0]"
		[global::Android.Runtime.Register ("computeVerticalScrollOffset", "()I", "GetComputeVerticalScrollOffsetHandler")]
		public virtual unsafe int ComputeVerticalScrollOffset ()
		{
			// No parameters, int return.
			const global::System.String __id = "computeVerticalScrollOffset.()I";
			// Offset and range share the same units, so their ratio places the scroll bar thumb.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate for vertical range queries.
		/// </summary>
		static Delegate GetComputeVerticalScrollRangeHandler ()
		{
			// Fills the cache on first use.
			if (cb_computeVerticalScrollRange == null)
				cb_computeVerticalScrollRange = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ComputeVerticalScrollRange);
			return cb_computeVerticalScrollRange;
		}

		/// <summary>
		/// Java's request for the full scrollable height arrives here.
		/// </summary>
		static int n_ComputeVerticalScrollRange (nint jnienv, nint native__this)
		{
			// Wraps the receiver.
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Passes back the managed range.
			return __this.ComputeVerticalScrollRange ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='computeVerticalScrollRange' and count(parameter)=0]"
		[global::Android.Runtime.Register ("computeVerticalScrollRange", "()I", "GetComputeVerticalScrollRangeHandler")]
		public virtual unsafe int ComputeVerticalScrollRange ()
		{
			// Parameterless int signature.
			const global::System.String __id = "computeVerticalScrollRange.()I";
			// Total vertical scroll range from Java.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPIILLI_Z: env, this, dx and dy ints, two array handles, a type int, and a
		/// boolean result.
		/// </summary>
		static Delegate GetDispatchNestedPreScroll_IIarrayIarrayIIHandler ()
		{
			// Built lazily and cached.
			if (cb_dispatchNestedPreScroll_IIarrayIarrayII == null)
				cb_dispatchNestedPreScroll_IIarrayIarrayII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIILLI_Z) n_DispatchNestedPreScroll_IIarrayIarrayII);
			return cb_dispatchNestedPreScroll_IIarrayIarrayII;
		}

		/// <summary>
		/// The two nint array parameters are Java int[] handles that the Java caller reads again
		/// after this returns, so changes must be written back to them.
		/// </summary>
		static bool n_DispatchNestedPreScroll_IIarrayIarrayII (nint jnienv, nint native__this, int dx, int dy, nint native_consumed, nint native_offsetInWindow, int type)
		{
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetArray copies the Java int[] into a new managed array. The managed method
			// therefore writes into a copy, not into the Java array.
			int[]? consumed = (int[]?) JNIEnv.GetArray (native_consumed, JniHandleOwnership.DoNotTransfer, typeof (int));
			// offsetInWindow is copied the same way, as a separate managed copy.
			int[]? offsetInWindow = (int[]?) JNIEnv.GetArray (native_offsetInWindow, JniHandleOwnership.DoNotTransfer, typeof (int));
			// type identifies the kind of scroll input and is passed through unchanged.
			bool __ret = __this.DispatchNestedPreScroll (dx, dy, consumed, offsetInWindow, type);
			// Copies the override's writes back into the Java array so the Java caller sees them.
			// For example, consumed set to {0, 40} in managed code arrives in Java as {0, 40}.
			if (consumed != null)
				JNIEnv.CopyArray (consumed, native_consumed);
			// The window offset is written back the same way. Skipping this would leave Java with
			// stale values.
			if (offsetInWindow != null)
				JNIEnv.CopyArray (offsetInWindow, native_offsetInWindow);
			// Returned only after both arrays are written back, so Java never reads the result
			// before the arrays are updated.
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='dispatchNestedPreScroll' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int[]'] and parameter[4][@type='int[]'] and parameter[5][@type='int']]"
		[global::Android.Runtime.Register ("dispatchNestedPreScroll", "(II[I[II)Z", "GetDispatchNestedPreScroll_IIarrayIarrayIIHandler")]
		public virtual unsafe bool DispatchNestedPreScroll (int dx, int dy, int[]? consumed, int[]? offsetInWindow, int type)
		{
			// Signature (II[I[II)Z: two ints, two int arrays, an int, and a boolean result.
			const global::System.String __id = "dispatchNestedPreScroll.(II[I[II)Z";
			// NewArray makes a Java int[] holding the managed array's current values. The Java
			// method works on that copy, not on the managed array.
			IntPtr native_consumed = JNIEnv.NewArray (consumed);
			// A second Java array for the window offset, made the same way.
			IntPtr native_offsetInWindow = JNIEnv.NewArray (offsetInWindow);
			try {
				// Five slots, matching the five parameters of the signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (dx);
				__args [1] = new JniArgumentValue (dy);
				// The array arguments cross as handles to the new Java arrays.
				__args [2] = new JniArgumentValue (native_consumed);
				__args [3] = new JniArgumentValue (native_offsetInWindow);
				__args [4] = new JniArgumentValue (type);
				// The boolean reports whether a nested scrolling parent took part of the scroll
				// before this view handles it.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// Skipped for a null array, because no Java array was made that would need copying
				// back or releasing.
				if (consumed != null) {
					// Runs in finally, so the caller's array is updated even when the Java call
					// throws. For example, with dy 100 and a parent that takes 30, consumed[1]
					// reads 30 afterwards.
					JNIEnv.CopyArray (native_consumed, consumed);
					// Deleted only after the copy, because the copy reads from this local
					// reference. Freeing it here keeps repeated scroll calls from filling the JNI
					// local reference table.
					JNIEnv.DeleteLocalRef (native_consumed);
				}
				// The window offset array gets the same copy-then-delete handling.
				if (offsetInWindow != null) {
					// Java's writes to the window offset reach the managed array here.
					JNIEnv.CopyArray (native_offsetInWindow, offsetInWindow);
					// Releases the second local reference.
					JNIEnv.DeleteLocalRef (native_offsetInWindow);
				}
				// Keeps the managed arrays reachable until the copies are done.
				global::System.GC.KeepAlive (consumed);
				global::System.GC.KeepAlive (offsetInWindow);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPIIIILI_Z: four ints, one array handle, an int, and a boolean result.
		/// </summary>
		static Delegate GetDispatchNestedScroll_IIIIarrayIIHandler ()
		{
			// Created on first request.
			if (cb_dispatchNestedScroll_IIIIarrayII == null)
				cb_dispatchNestedScroll_IIIIarrayII = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIIIILI_Z) n_DispatchNestedScroll_IIIIarrayII);
			return cb_dispatchNestedScroll_IIIIarrayII;
		}

		/// <summary>
		/// The consumed and unconsumed distances arrive as plain ints. Only offsetInWindow is an
		/// array that Java reads back afterwards.
		/// </summary>
		static bool n_DispatchNestedScroll_IIIIarrayII (nint jnienv, nint native__this, int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed, nint native_offsetInWindow, int type)
		{
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The window offset is copied into managed memory for the override to change.
			int[]? offsetInWindow = (int[]?) JNIEnv.GetArray (native_offsetInWindow, JniHandleOwnership.DoNotTransfer, typeof (int));
			// Calls the six-parameter virtual method, whose managed override can change the
			// offset.
			bool __ret = __this.DispatchNestedScroll (dxConsumed, dyConsumed, dxUnconsumed, dyUnconsumed, offsetInWindow, type);
			// Writes the managed changes back into the Java array.
			if (offsetInWindow != null)
				JNIEnv.CopyArray (offsetInWindow, native_offsetInWindow);
			// The boolean goes back to Java after the array is synced.
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='dispatchNestedScroll' and count(parameter)=6 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int[]'] and parameter[6][@type='int']]"
		[global::Android.Runtime.Register ("dispatchNestedScroll", "(IIII[II)Z", "GetDispatchNestedScroll_IIIIarrayIIHandler")]
		public virtual unsafe bool DispatchNestedScroll (int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed, int[]? offsetInWindow, int type)
		{
			// (IIII[II)Z: six parameters, one of them an int array, and a boolean result.
			const global::System.String __id = "dispatchNestedScroll.(IIII[II)Z";
			// Only one Java array is needed in this overload.
			IntPtr native_offsetInWindow = JNIEnv.NewArray (offsetInWindow);
			try {
				// Six slots for the six parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (dxConsumed);
				__args [1] = new JniArgumentValue (dyConsumed);
				__args [2] = new JniArgumentValue (dxUnconsumed);
				__args [3] = new JniArgumentValue (dyUnconsumed);
				__args [4] = new JniArgumentValue (native_offsetInWindow);
				__args [5] = new JniArgumentValue (type);
				// Virtual dispatch, so a Java override of this overload can handle the call.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				if (offsetInWindow != null) {
					// Copies Java's offset changes back into the managed array before the
					// reference is freed.
					JNIEnv.CopyArray (native_offsetInWindow, offsetInWindow);
					// Frees the local reference made by NewArray.
					JNIEnv.DeleteLocalRef (native_offsetInWindow);
				}
				// Keeps the managed array alive until the copy-back has finished.
				global::System.GC.KeepAlive (offsetInWindow);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='dispatchNestedScroll' and count(parameter)=7 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int[]'] and parameter[6][@type='int'] and parameter[7][@type='int[]']]"
		[global::Android.Runtime.Register ("dispatchNestedScroll", "(IIII[II[I)V", "")]
		public unsafe void DispatchNestedScroll (int dxConsumed, int dyConsumed, int dxUnconsumed, int dyUnconsumed, int[]? offsetInWindow, int type, int[]? consumed)
		{
			// This overload is not virtual and is registered with an empty handler name. Java
			// calls to it are therefore not routed to managed code, and the managed side can only
			// forward it.
			const global::System.String __id = "dispatchNestedScroll.(IIII[II[I)V";
			// Java copy of the window offset array.
			IntPtr native_offsetInWindow = JNIEnv.NewArray (offsetInWindow);
			// A second Java array for consumed, which Java may write into.
			IntPtr native_consumed = JNIEnv.NewArray (consumed);
			try {
				// Seven slots; consumed is the last one, matching the trailing [I.
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (dxConsumed);
				__args [1] = new JniArgumentValue (dyConsumed);
				__args [2] = new JniArgumentValue (dxUnconsumed);
				__args [3] = new JniArgumentValue (dyUnconsumed);
				__args [4] = new JniArgumentValue (native_offsetInWindow);
				__args [5] = new JniArgumentValue (type);
				// The consumed array handle goes in the seventh slot, after type.
				__args [6] = new JniArgumentValue (native_consumed);
				// InvokeNonvirtualVoidMethod calls exactly RecyclerView's Java implementation and
				// skips any Java subclass override.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			} finally {
				// Both arrays are copied back in finally so the caller sees Java's writes even if
				// the call throws.
				if (offsetInWindow != null) {
					JNIEnv.CopyArray (native_offsetInWindow, offsetInWindow);
					JNIEnv.DeleteLocalRef (native_offsetInWindow);
				}
				if (consumed != null) {
					// Whatever Java wrote into consumed reaches the caller's managed array here.
					JNIEnv.CopyArray (native_consumed, consumed);
					// Releases the consumed array's local reference after its copy.
					JNIEnv.DeleteLocalRef (native_consumed);
				}
				// Keeps both managed arrays reachable through the copies.
				global::System.GC.KeepAlive (offsetInWindow);
				global::System.GC.KeepAlive (consumed);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate for Java's state-restore dispatch. _JniMarshal_PPL_V carries one SparseArray
		/// handle.
		/// </summary>
		static Delegate GetDispatchRestoreInstanceState_Landroid_util_SparseArray_Handler ()
		{
			// Cached after the first build.
			if (cb_dispatchRestoreInstanceState_Landroid_util_SparseArray_ == null)
				cb_dispatchRestoreInstanceState_Landroid_util_SparseArray_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DispatchRestoreInstanceState_Landroid_util_SparseArray_);
			return cb_dispatchRestoreInstanceState_Landroid_util_SparseArray_;
		}

		/// <summary>
		/// Android calls this during restore with a container of saved Parcelables keyed by view
		/// id.
		/// </summary>
		static void n_DispatchRestoreInstanceState_Landroid_util_SparseArray_ (nint jnienv, nint native__this, nint native_container)
		{
			// The receiver is resolved first.
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Unlike the receiver, the container has no null-forgiving mark and stays nullable as
			// it is passed on.
			global::Android.Util.SparseArray? container = global::Java.Lang.Object.GetObject<global::Android.Util.SparseArray> (native_container, JniHandleOwnership.DoNotTransfer);
			// Calls the protected override, so a subclass can restore its own state around the
			// base behaviour.
			__this.DispatchRestoreInstanceState (container);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='dispatchRestoreInstanceState' and count(parameter)=1 and parameter[1][@type='android.util.SparseArray&lt;android.os.Parcelable&gt;']]"
		[global::Android.Runtime.Register ("dispatchRestoreInstanceState", "(Landroid/util/SparseArray;)V", "GetDispatchRestoreInstanceState_Landroid_util_SparseArray_Handler")]
		protected override unsafe void DispatchRestoreInstanceState (global::Android.Util.SparseArray? container)
		{
			// Takes one SparseArray; the generic element type is erased in the JNI signature.
			const global::System.String __id = "dispatchRestoreInstanceState.(Landroid/util/SparseArray;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The container's handle lets Java read the saved entries.
				__args [0] = new JniArgumentValue ((container == null) ? IntPtr.Zero : container.Handle);
				// Restores from the same container that a matching save call filled.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Holds the container wrapper until Java returns.
				global::System.GC.KeepAlive (container);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// Delegate for state-save dispatch, with the same native shape as restore.
		/// </summary>
		static Delegate GetDispatchSaveInstanceState_Landroid_util_SparseArray_Handler ()
		{
			// Initialised once.
			if (cb_dispatchSaveInstanceState_Landroid_util_SparseArray_ == null)
				cb_dispatchSaveInstanceState_Landroid_util_SparseArray_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DispatchSaveInstanceState_Landroid_util_SparseArray_);
			return cb_dispatchSaveInstanceState_Landroid_util_SparseArray_;
		}

		/// <summary>
		/// On save, the Java side fills the container with Parcelables keyed by view id.
		/// </summary>
		static void n_DispatchSaveInstanceState_Landroid_util_SparseArray_ (nint jnienv, nint native__this, nint native_container)
		{
			// The receiver is resolved first.
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The container is wrapped without taking over the reference.
			global::Android.Util.SparseArray? container = global::Java.Lang.Object.GetObject<global::Android.Util.SparseArray> (native_container, JniHandleOwnership.DoNotTransfer);
			// A managed override can add or filter what gets saved.
			__this.DispatchSaveInstanceState (container);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='dispatchSaveInstanceState' and count(parameter)=1 and parameter[1][@type='android.util.SparseArray&lt;android.os.Parcelable&gt;']]"
		[global::Android.Runtime.Register ("dispatchSaveInstanceState", "(Landroid/util/SparseArray;)V", "GetDispatchSaveInstanceState_Landroid_util_SparseArray_Handler")]
		protected override unsafe void DispatchSaveInstanceState (global::Android.Util.SparseArray? container)
		{
			// Same signature as restore; only the method name differs.
			const global::System.String __id = "dispatchSaveInstanceState.(Landroid/util/SparseArray;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Java writes the saved entries into the container whose handle is passed here.
				__args [0] = new JniArgumentValue ((container == null) ? IntPtr.Zero : container.Handle);
				// Whatever Java stores in the container is visible afterwards through the managed
				// SparseArray, which wraps the same Java object.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the container alive for the call.
				global::System.GC.KeepAlive (container);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPLLJ_Z: two object handles, a long drawing time, and a boolean result.
		/// </summary>
		static Delegate GetDrawChild_Landroid_graphics_Canvas_Landroid_view_View_JHandler ()
		{
			// Filled on first request.
			if (cb_drawChild_Landroid_graphics_Canvas_Landroid_view_View_J == null)
				cb_drawChild_Landroid_graphics_Canvas_Landroid_view_View_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLJ_Z) n_DrawChild_Landroid_graphics_Canvas_Landroid_view_View_J);
			return cb_drawChild_Landroid_graphics_Canvas_Landroid_view_View_J;
		}

		/// <summary>
		/// Called by Java while it draws each child view.
		/// </summary>
		static bool n_DrawChild_Landroid_graphics_Canvas_Landroid_view_View_J (nint jnienv, nint native__this, nint native_canvas, nint native_child, long drawingTime)
		{
			// The receiver is resolved first.
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The canvas handle is wrapped without taking ownership.
			global::Android.Graphics.Canvas? canvas = global::Java.Lang.Object.GetObject<global::Android.Graphics.Canvas> (native_canvas, JniHandleOwnership.DoNotTransfer);
			// The child is wrapped as a plain View, whatever its concrete type.
			global::Android.Views.View? child = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_child, JniHandleOwnership.DoNotTransfer);
			// drawingTime stays a 64-bit long in both directions, and the override's boolean is
			// returned to Java.
			return __this.DrawChild (canvas, child, drawingTime);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='drawChild' and count(parameter)=3 and parameter[1][@type='android.graphics.Canvas'] and parameter[2][@type='android.view.View'] and parameter[3][@type='long']]"
		[global::Android.Runtime.Register ("drawChild", "(Landroid/graphics/Canvas;Landroid/view/View;J)Z", "GetDrawChild_Landroid_graphics_Canvas_Landroid_view_View_JHandler")]
		public virtual unsafe bool DrawChild (global::Android.Graphics.Canvas? canvas, global::Android.Views.View? child, long drawingTime)
		{
			// Signature takes a Canvas, a View and a long (J), and returns Z.
			const global::System.String __id = "drawChild.(Landroid/graphics/Canvas;Landroid/view/View;J)Z";
			try {
				// Three slots: canvas, child, drawing time.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((canvas == null) ? IntPtr.Zero : canvas.Handle);
				__args [1] = new JniArgumentValue ((child == null) ? IntPtr.Zero : child.Handle);
				// The long is passed as is, with no conversion.
				__args [2] = new JniArgumentValue (drawingTime);
				// In the Android view API, the boolean says whether the child called invalidate
				// while it was drawn.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				// Canvas and child both stay reachable until drawing returns.
				global::System.GC.KeepAlive (canvas);
				// Second KeepAlive for the child wrapper.
				global::System.GC.KeepAlive (child);
			}
		}

#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPFF_L: two floats in, an object handle out.
		/// </summary>
		static Delegate GetFindChildViewUnder_FFHandler ()
		{
			// Cached after the first creation.
			if (cb_findChildViewUnder_FF == null)
				cb_findChildViewUnder_FF = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPFF_L) n_FindChildViewUnder_FF);
			return cb_findChildViewUnder_FF;
		}

		/// <summary>
		/// Returns an IntPtr because Java needs a JNI handle as the return value, not a managed
		/// object.
		/// </summary>
		static IntPtr n_FindChildViewUnder_FF (nint jnienv, nint native__this, float x, float y)
		{
			// Resolves the receiver.
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle makes a new local reference to the found view's Java object for
			// Java to use as the return value.
			return JNIEnv.ToLocalJniHandle (__this.FindChildViewUnder (x, y));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='androidx.recyclerview.widget']/class[@name='RecyclerView']/method[@name='findChildViewUnder' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
		[global::Android.Runtime.Register ("findChildViewUnder", "(FF)Landroid/view/View;", "GetFindChildViewUnder_FFHandler")]
		public virtual unsafe global::Android.Views.View? FindChildViewUnder (float x, float y)
		{
			// Signature (FF) with a View return, so the result must be wrapped.
			const global::System.String __id = "findChildViewUnder.(FF)Landroid/view/View;";
			// Two slots, for the x and y float coordinates.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (x);
			__args [1] = new JniArgumentValue (y);
			// __rm is a JNI reference to whatever view Java returned.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// TransferLocalRef makes GetObject responsible for releasing Java's local reference,
			// which is why no DeleteLocalRef follows. An existing managed wrapper for that view is
			// reused where one exists.
			return global::Java.Lang.Object.GetObject<global::Android.Views.View> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

#pragma warning disable 0169
		/// <summary>
		/// _JniMarshal_PPL_L: one object handle in, one object handle out.
		/// </summary>
		static Delegate GetFindContainingItemView_Landroid_view_View_Handler ()
		{
			// Built lazily.
			if (cb_findContainingItemView_Landroid_view_View_ == null)
				cb_findContainingItemView_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_FindContainingItemView_Landroid_view_View_);
			return cb_findContainingItemView_Landroid_view_View_;
		}

		/// <summary>
		/// Java calls this with a view that may lie somewhere inside an item; the result goes back
		/// as a handle.
		/// </summary>
		static IntPtr n_FindContainingItemView_Landroid_view_View_ (nint jnienv, nint native__this, nint native_view)
		{
			// The receiver is resolved first.
			global::AndroidX.RecyclerView.Widget.RecyclerView __this = global::Java.Lang.Object.GetObject<global::AndroidX.RecyclerView.Widget.RecyclerView> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The argument view is wrapped without taking ownership and may be null.
			global::Android.Views.View? view = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_view, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new local reference for Java. The view passed in
			// and the view returned can be different objects.
			return JNIEnv.ToLocalJniHandle (__this.FindContainingItemView (view));
		}
#pragma warning restore 0169
	}
}
