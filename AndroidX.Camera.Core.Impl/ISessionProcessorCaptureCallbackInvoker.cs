/*
 * Bridges the session processor capture callback interface between Java and managed code in both
 * directions. Outgoing calls resolve each JNI method ID once per instance against the wrapped
 * object's concrete class and pass primitives directly in a stack-allocated JValue array. Incoming
 * calls come through static n_ methods that find the managed object and forward the same
 * arguments. The capture result map is the only non-primitive argument: going out it becomes a
 * temporary local Java Map reference deleted after the call, coming in it is wrapped without
 * taking ownership.
 */
using System;
using Android.Runtime;

namespace AndroidX.Camera.Core.Impl
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='androidx.camera.core.impl']/interface[@name='SessionProcessor.CaptureCallback']"
	[global::Android.Runtime.Register ("androidx/camera/core/impl/SessionProcessor$CaptureCallback", DoNotGenerateAcw=true)]
	internal class ISessionProcessorCaptureCallbackInvoker : global::Java.Lang.Object, ISessionProcessorCaptureCallback {
		/// <summary>
		/// Peer metadata for the nested Java interface, whose JNI name joins outer and inner type
		/// with $.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("androidx/camera/core/impl/SessionProcessor$CaptureCallback", typeof (ISessionProcessorCaptureCallbackInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		IntPtr class_ref;

		public static new ISessionProcessorCaptureCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ISessionProcessorCaptureCallback> (handle, transfer);
		}

		/// <summary>
		/// Rejects handles that do not implement the interface; the message uses the dotted Java
		/// name of the nested type.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "androidx.camera.core.impl.SessionProcessor.CaptureCallback"));
			return handle;
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Keeps a global reference to the object's concrete class for method lookups and frees the
		/// temporary local reference at once.
		/// </summary>
		public ISessionProcessorCaptureCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// Zeroing after the delete lets a repeated Dispose pass the check without deleting again.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		/// <summary>
		/// Created once on first request; the _PPJIL_V shape matches a long, an int and an object
		/// reference in and no result.
		/// </summary>
		static Delegate cb_onCaptureCompleted_JILjava_util_Map_;
		static Delegate GetOnCaptureCompleted_JILjava_util_Map_Handler ()
		{
			if (cb_onCaptureCompleted_JILjava_util_Map_ == null)
				cb_onCaptureCompleted_JILjava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJIL_V) n_OnCaptureCompleted_JILjava_util_Map_);
			return cb_onCaptureCompleted_JILjava_util_Map_;
		}

		/// <summary>
		/// The map, keyed by CaptureResult.Key with Java objects as values, is wrapped without
		/// ownership, so the Java caller's reference stays valid.
		/// </summary>
		static void n_OnCaptureCompleted_JILjava_util_Map_ (IntPtr jnienv, IntPtr native__this, long timestamp, int captureSequenceId, IntPtr native_captureResultMap)
		{
			var __this = global::Java.Lang.Object.GetObject<AndroidX.Camera.Core.Impl.ISessionProcessorCaptureCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var captureResultMap = global::Android.Runtime.JavaDictionary<global::Android.Hardware.Camera2.CaptureResult.Key, global::Java.Lang.Object>.FromJniHandle (native_captureResultMap, JniHandleOwnership.DoNotTransfer);
			__this.OnCaptureCompleted (timestamp, captureSequenceId, captureResultMap);
		}

		IntPtr id_onCaptureCompleted_JILjava_util_Map_;
		public unsafe void OnCaptureCompleted (long timestamp, int captureSequenceId, global::System.Collections.Generic.IDictionary<global::Android.Hardware.Camera2.CaptureResult.Key, global::Java.Lang.Object> captureResultMap)
		{
			// "(JILjava/util/Map;)V" means long timestamp, int sequence id, Map, no result, so the
			// slots below must keep that order.
			if (id_onCaptureCompleted_JILjava_util_Map_ == IntPtr.Zero)
				id_onCaptureCompleted_JILjava_util_Map_ = JNIEnv.GetMethodID (class_ref, "onCaptureCompleted", "(JILjava/util/Map;)V");
			// Local reference owned by this method and freed once the Java call returns.
			IntPtr native_captureResultMap = global::Android.Runtime.JavaDictionary<global::Android.Hardware.Camera2.CaptureResult.Key, global::Java.Lang.Object>.ToLocalJniHandle (captureResultMap);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (timestamp);
			__args [1] = new JValue (captureSequenceId);
			__args [2] = new JValue (native_captureResultMap);
			JNIEnv.CallVoidMethod (Handle, id_onCaptureCompleted_JILjava_util_Map_, __args);
			JNIEnv.DeleteLocalRef (native_captureResultMap);
		}

		/// <summary>
		/// The four callbacks that take only a sequence id share one shape: a "(I)V" descriptor, a
		/// single JValue slot, and an incoming handler that passes the int through unchanged.
		/// </summary>
		static Delegate cb_onCaptureFailed_I;
		static Delegate GetOnCaptureFailed_IHandler ()
		{
			if (cb_onCaptureFailed_I == null)
				cb_onCaptureFailed_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnCaptureFailed_I);
			return cb_onCaptureFailed_I;
		}

		static void n_OnCaptureFailed_I (IntPtr jnienv, IntPtr native__this, int captureSequenceId)
		{
			global::Java.Lang.Object.GetObject<AndroidX.Camera.Core.Impl.ISessionProcessorCaptureCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnCaptureFailed (captureSequenceId);
		}

		IntPtr id_onCaptureFailed_I;
		public unsafe void OnCaptureFailed (int captureSequenceId)
		{
			if (id_onCaptureFailed_I == IntPtr.Zero)
				id_onCaptureFailed_I = JNIEnv.GetMethodID (class_ref, "onCaptureFailed", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (captureSequenceId);
			JNIEnv.CallVoidMethod (Handle, id_onCaptureFailed_I, __args);
		}

		/// <summary>
		/// Same single-int shape, for onCaptureProcessStarted.
		/// </summary>
		static Delegate cb_onCaptureProcessStarted_I;
		static Delegate GetOnCaptureProcessStarted_IHandler ()
		{
			if (cb_onCaptureProcessStarted_I == null)
				cb_onCaptureProcessStarted_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnCaptureProcessStarted_I);
			return cb_onCaptureProcessStarted_I;
		}

		static void n_OnCaptureProcessStarted_I (IntPtr jnienv, IntPtr native__this, int captureSequenceId)
		{
			global::Java.Lang.Object.GetObject<AndroidX.Camera.Core.Impl.ISessionProcessorCaptureCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnCaptureProcessStarted (captureSequenceId);
		}

		IntPtr id_onCaptureProcessStarted_I;
		public unsafe void OnCaptureProcessStarted (int captureSequenceId)
		{
			if (id_onCaptureProcessStarted_I == IntPtr.Zero)
				id_onCaptureProcessStarted_I = JNIEnv.GetMethodID (class_ref, "onCaptureProcessStarted", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (captureSequenceId);
			JNIEnv.CallVoidMethod (Handle, id_onCaptureProcessStarted_I, __args);
		}

		/// <summary>
		/// Same single-int shape, for onCaptureSequenceAborted.
		/// </summary>
		static Delegate cb_onCaptureSequenceAborted_I;
		static Delegate GetOnCaptureSequenceAborted_IHandler ()
		{
			if (cb_onCaptureSequenceAborted_I == null)
				cb_onCaptureSequenceAborted_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnCaptureSequenceAborted_I);
			return cb_onCaptureSequenceAborted_I;
		}

		static void n_OnCaptureSequenceAborted_I (IntPtr jnienv, IntPtr native__this, int captureSequenceId)
		{
			global::Java.Lang.Object.GetObject<AndroidX.Camera.Core.Impl.ISessionProcessorCaptureCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnCaptureSequenceAborted (captureSequenceId);
		}

		IntPtr id_onCaptureSequenceAborted_I;
		public unsafe void OnCaptureSequenceAborted (int captureSequenceId)
		{
			if (id_onCaptureSequenceAborted_I == IntPtr.Zero)
				id_onCaptureSequenceAborted_I = JNIEnv.GetMethodID (class_ref, "onCaptureSequenceAborted", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (captureSequenceId);
			JNIEnv.CallVoidMethod (Handle, id_onCaptureSequenceAborted_I, __args);
		}

		/// <summary>
		/// Same single-int shape, for onCaptureSequenceCompleted.
		/// </summary>
		static Delegate cb_onCaptureSequenceCompleted_I;
		static Delegate GetOnCaptureSequenceCompleted_IHandler ()
		{
			if (cb_onCaptureSequenceCompleted_I == null)
				cb_onCaptureSequenceCompleted_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnCaptureSequenceCompleted_I);
			return cb_onCaptureSequenceCompleted_I;
		}

		static void n_OnCaptureSequenceCompleted_I (IntPtr jnienv, IntPtr native__this, int captureSequenceId)
		{
			global::Java.Lang.Object.GetObject<AndroidX.Camera.Core.Impl.ISessionProcessorCaptureCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnCaptureSequenceCompleted (captureSequenceId);
		}

		IntPtr id_onCaptureSequenceCompleted_I;
		public unsafe void OnCaptureSequenceCompleted (int captureSequenceId)
		{
			if (id_onCaptureSequenceCompleted_I == IntPtr.Zero)
				id_onCaptureSequenceCompleted_I = JNIEnv.GetMethodID (class_ref, "onCaptureSequenceCompleted", "(I)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (captureSequenceId);
			JNIEnv.CallVoidMethod (Handle, id_onCaptureSequenceCompleted_I, __args);
		}

		/// <summary>
		/// Here the int comes before the long, the reverse of onCaptureCompleted, to match "(IJ)V"
		/// and the _PPIJ_V shape; swapping the parameters would break that match.
		/// </summary>
		static Delegate cb_onCaptureStarted_IJ;
		static Delegate GetOnCaptureStarted_IJHandler ()
		{
			if (cb_onCaptureStarted_IJ == null)
				cb_onCaptureStarted_IJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIJ_V) n_OnCaptureStarted_IJ);
			return cb_onCaptureStarted_IJ;
		}

		static void n_OnCaptureStarted_IJ (IntPtr jnienv, IntPtr native__this, int captureSequenceId, long timestamp)
		{
			global::Java.Lang.Object.GetObject<AndroidX.Camera.Core.Impl.ISessionProcessorCaptureCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).OnCaptureStarted (captureSequenceId, timestamp);
		}

		IntPtr id_onCaptureStarted_IJ;
		public unsafe void OnCaptureStarted (int captureSequenceId, long timestamp)
		{
			if (id_onCaptureStarted_IJ == IntPtr.Zero)
				id_onCaptureStarted_IJ = JNIEnv.GetMethodID (class_ref, "onCaptureStarted", "(IJ)V");
			// Slot 0 holds the sequence id and slot 1 the timestamp, in the order the descriptor
			// requires.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (captureSequenceId);
			__args [1] = new JValue (timestamp);
			JNIEnv.CallVoidMethod (Handle, id_onCaptureStarted_IJ, __args);
		}

	}
}
