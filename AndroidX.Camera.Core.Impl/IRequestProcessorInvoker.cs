/*
 * Lets managed code call a Java object that implements the request processor interface, and lets
 * Java call into a managed implementation of it. Outgoing calls resolve each Java method ID once
 * per instance, against the object's concrete class. They then pack the arguments into a
 * stack-allocated JValue array and invoke the method through JNIEnv. Incoming calls reach static
 * n_ methods through delegates that are created on first use; these find the managed object for
 * the Java handle and forward to its interface method. Every method lookup needs the class
 * reference the constructor creates, and Dispose releases it.
 */
using System;
using Android.Runtime;

namespace AndroidX.Camera.Core.Impl
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='androidx.camera.core.impl']/interface[@name='RequestProcessor']"
	[global::Android.Runtime.Register ("androidx/camera/core/impl/RequestProcessor", DoNotGenerateAcw=true)]
	internal class IRequestProcessorInvoker : global::Java.Lang.Object, IRequestProcessor {
		/// <summary>
		/// Peer metadata keyed by the JNI name of the Java interface, shared by all instances;
		/// Validate and ThresholdType both read from it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("androidx/camera/core/impl/RequestProcessor", typeof (IRequestProcessorInvoker));

		/// <summary>
		/// Handle of the interface class itself, not of any implementing class; used only to check
		/// that a handle really implements the interface.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Global reference to the concrete Java class of the wrapped instance, set in the
		/// constructor and cleared in Dispose; method IDs are resolved against it so each call
		/// reaches the object's own implementation.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Returns a managed wrapper for the handle; transfer states whether the JNI reference
		/// passed in is taken over by this call.
		/// </summary>
		public static new IRequestProcessor GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IRequestProcessor> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor, so a handle to an object that does not implement the
		/// interface fails at once with InvalidCastException naming its actual class, instead of
		/// being wrapped.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "androidx.camera.core.impl.RequestProcessor"));
			return handle;
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The reference from GetObjectClass is local and only valid in the current native frame,
		/// so it is promoted to a global one before being kept, and the local one is freed straight
		/// away.
		/// </summary>
		public IRequestProcessorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Releases the class reference before the base disposes the object handle; zeroing it
		/// makes a second Dispose skip the delete instead of freeing the same global reference
		/// twice.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Delegate for Java-to-managed calls of abortCaptures, built on the first request and
		/// reused after that.
		/// </summary>
		static Delegate cb_abortCaptures;
		static Delegate GetAbortCapturesHandler ()
		{
			if (cb_abortCaptures == null)
				cb_abortCaptures = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_AbortCaptures);
			return cb_abortCaptures;
		}

		/// <summary>
		/// Resolves the managed object for native__this without taking ownership of the reference,
		/// then calls its AbortCaptures.
		/// </summary>
		static void n_AbortCaptures (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<AndroidX.Camera.Core.Impl.IRequestProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).AbortCaptures ();
		}

		/// <summary>
		/// Kept per instance, not static, because it belongs to this instance's concrete class;
		/// zero means not resolved yet.
		/// </summary>
		IntPtr id_abortCaptures;
		public void AbortCaptures ()
		{
			// "()V" is a method with no parameters and no result, so it is called with no argument
			// array.
			if (id_abortCaptures == IntPtr.Zero)
				id_abortCaptures = JNIEnv.GetMethodID (class_ref, "abortCaptures", "()V");
			JNIEnv.CallVoidMethod (Handle, id_abortCaptures);
		}

		static Delegate cb_setRepeating_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_;
		static Delegate GetSetRepeating_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_Handler ()
		{
			if (cb_setRepeating_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_ == null)
				cb_setRepeating_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_I) n_SetRepeating_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_);
			return cb_setRepeating_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_;
		}

		/// <summary>
		/// Both Java handles are wrapped without taking ownership, so the Java caller keeps its
		/// references; the managed result goes back to Java unchanged.
		/// </summary>
		static int n_SetRepeating_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_request, IntPtr native_listener)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Camera.Core.Impl.IRequestProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var request = global::Java.Lang.Object.GetObject<AndroidX.Camera.Core.Impl.IRequestProcessorRequest> (native_request, JniHandleOwnership.DoNotTransfer);
			var listener = global::Java.Lang.Object.GetObject<AndroidX.Camera.Core.Impl.IRequestProcessorCallback> (native_listener, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.SetRepeating (request, listener);
			return __ret;
		}

		IntPtr id_setRepeating_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_;
		public unsafe int SetRepeating (AndroidX.Camera.Core.Impl.IRequestProcessorRequest request, AndroidX.Camera.Core.Impl.IRequestProcessorCallback listener)
		{
			if (id_setRepeating_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_ == IntPtr.Zero)
				id_setRepeating_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_ = JNIEnv.GetMethodID (class_ref, "setRepeating", "(Landroidx/camera/core/impl/RequestProcessor$Request;Landroidx/camera/core/impl/RequestProcessor$Callback;)I");
			// Two JValue slots match the two object parameters in the descriptor; a null request
			// or listener becomes a zero handle, which Java receives as null.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (request == null ? IntPtr.Zero : ((global::Java.Lang.Object) request).Handle);
			__args [1] = new JValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			var __ret = JNIEnv.CallIntMethod (Handle, id_setRepeating_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_, __args);
			return __ret;
		}

		/// <summary>
		/// stopRepeating follows the abortCaptures pattern: one cached delegate for incoming calls
		/// and a "()V" method ID resolved on first outgoing call.
		/// </summary>
		static Delegate cb_stopRepeating;
		static Delegate GetStopRepeatingHandler ()
		{
			if (cb_stopRepeating == null)
				cb_stopRepeating = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopRepeating);
			return cb_stopRepeating;
		}

		static void n_StopRepeating (IntPtr jnienv, IntPtr native__this)
		{
			global::Java.Lang.Object.GetObject<AndroidX.Camera.Core.Impl.IRequestProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).StopRepeating ();
		}

		IntPtr id_stopRepeating;
		public void StopRepeating ()
		{
			if (id_stopRepeating == IntPtr.Zero)
				id_stopRepeating = JNIEnv.GetMethodID (class_ref, "stopRepeating", "()V");
			JNIEnv.CallVoidMethod (Handle, id_stopRepeating);
		}

		static Delegate cb_submit_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_;
		static Delegate GetSubmit_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_Handler ()
		{
			if (cb_submit_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_ == null)
				cb_submit_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_I) n_Submit_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_);
			return cb_submit_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_;
		}

		/// <summary>
		/// Same unwrapping as n_SetRepeating, dispatched to the Submit overload that takes a single
		/// request.
		/// </summary>
		static int n_Submit_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_request, IntPtr native_callback)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Camera.Core.Impl.IRequestProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var request = global::Java.Lang.Object.GetObject<AndroidX.Camera.Core.Impl.IRequestProcessorRequest> (native_request, JniHandleOwnership.DoNotTransfer);
			var callback = global::Java.Lang.Object.GetObject<AndroidX.Camera.Core.Impl.IRequestProcessorCallback> (native_callback, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.Submit (request, callback);
			return __ret;
		}

		IntPtr id_submit_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_;
		/// <summary>
		/// The descriptor names RequestProcessor$Request as the first parameter, which keeps this
		/// method ID apart from the List overload of the same name.
		/// </summary>
		public unsafe int Submit (AndroidX.Camera.Core.Impl.IRequestProcessorRequest request, AndroidX.Camera.Core.Impl.IRequestProcessorCallback callback)
		{
			if (id_submit_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_ == IntPtr.Zero)
				id_submit_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_ = JNIEnv.GetMethodID (class_ref, "submit", "(Landroidx/camera/core/impl/RequestProcessor$Request;Landroidx/camera/core/impl/RequestProcessor$Callback;)I");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (request == null ? IntPtr.Zero : ((global::Java.Lang.Object) request).Handle);
			__args [1] = new JValue (callback == null ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
			var __ret = JNIEnv.CallIntMethod (Handle, id_submit_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_RequestProcessor_Callback_, __args);
			return __ret;
		}

		static Delegate cb_submit_Ljava_util_List_Landroidx_camera_core_impl_RequestProcessor_Callback_;
		static Delegate GetSubmit_Ljava_util_List_Landroidx_camera_core_impl_RequestProcessor_Callback_Handler ()
		{
			if (cb_submit_Ljava_util_List_Landroidx_camera_core_impl_RequestProcessor_Callback_ == null)
				cb_submit_Ljava_util_List_Landroidx_camera_core_impl_RequestProcessor_Callback_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_I) n_Submit_Ljava_util_List_Landroidx_camera_core_impl_RequestProcessor_Callback_);
			return cb_submit_Ljava_util_List_Landroidx_camera_core_impl_RequestProcessor_Callback_;
		}

		/// <summary>
		/// The incoming Java List is wrapped through JavaList without taking ownership of its
		/// reference.
		/// </summary>
		static int n_Submit_Ljava_util_List_Landroidx_camera_core_impl_RequestProcessor_Callback_ (IntPtr jnienv, IntPtr native__this, IntPtr native_requestList, IntPtr native_callback)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Camera.Core.Impl.IRequestProcessor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var requestList = global::Android.Runtime.JavaList<AndroidX.Camera.Core.Impl.IRequestProcessorRequest>.FromJniHandle (native_requestList, JniHandleOwnership.DoNotTransfer);
			var callback = global::Java.Lang.Object.GetObject<AndroidX.Camera.Core.Impl.IRequestProcessorCallback> (native_callback, JniHandleOwnership.DoNotTransfer);
			int __ret = __this.Submit (requestList, callback);
			return __ret;
		}

		IntPtr id_submit_Ljava_util_List_Landroidx_camera_core_impl_RequestProcessor_Callback_;
		/// <summary>
		/// Each overload has its own cached ID, because the descriptor with java/util/List selects
		/// a different Java method than the single-request one.
		/// </summary>
		public unsafe int Submit (global::System.Collections.Generic.IList<AndroidX.Camera.Core.Impl.IRequestProcessorRequest> requestList, AndroidX.Camera.Core.Impl.IRequestProcessorCallback callback)
		{
			if (id_submit_Ljava_util_List_Landroidx_camera_core_impl_RequestProcessor_Callback_ == IntPtr.Zero)
				id_submit_Ljava_util_List_Landroidx_camera_core_impl_RequestProcessor_Callback_ = JNIEnv.GetMethodID (class_ref, "submit", "(Ljava/util/List;Landroidx/camera/core/impl/RequestProcessor$Callback;)I");
			// The managed list becomes a local Java List reference owned by this method; it is
			// deleted right after the call instead of being held until the native frame ends.
			IntPtr native_requestList = global::Android.Runtime.JavaList<AndroidX.Camera.Core.Impl.IRequestProcessorRequest>.ToLocalJniHandle (requestList);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_requestList);
			// The callback is passed as its handle, or as zero for null.
			__args [1] = new JValue (callback == null ? IntPtr.Zero : ((global::Java.Lang.Object) callback).Handle);
			var __ret = JNIEnv.CallIntMethod (Handle, id_submit_Ljava_util_List_Landroidx_camera_core_impl_RequestProcessor_Callback_, __args);
			JNIEnv.DeleteLocalRef (native_requestList);
			return __ret;
		}

	}
}
