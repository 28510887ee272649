/*
 * Wraps a Java RequestProcessor.Callback object so managed code can use it through the
 * IRequestProcessorCallback interface, and carries calls in both directions. Managed calls to the
 * OnCapture… methods look up the Java method ID once per instance, against class_ref, and forward
 * their arguments through JNIEnv.CallVoidMethod. Calls coming from Java land in the static n_
 * methods, which find the managed peer of the receiving object and of its object arguments, then
 * invoke the same interface method. Each Get…Handler builds the delegate for its n_ method on
 * first use and keeps it in a static field. The constructor must set class_ref before any
 * forwarding method runs, because every method-ID lookup reads it.
 */
using System;
using Android.Runtime;

namespace AndroidX.Camera.Core.Impl
{
    /// <summary>
    /// Binds this type to the Java name RequestProcessor$Callback; DoNotGenerateAcw keeps a Java
    /// callable wrapper from being produced for it, so it wraps Java objects created elsewhere.
    /// </summary>
    [global::Android.Runtime.Register("androidx/camera/core/impl/RequestProcessor$Callback", DoNotGenerateAcw=true)]
    internal class IRequestProcessorCallbackInvoker : global::Java.Lang.Object, global::AndroidX.Camera.Core.Impl.IRequestProcessorCallback {
        /// <summary>
        /// Shared JNI metadata for the Java interface type; java_class_ref and ThresholdType both
        /// read from it, and JniPeerMembers hands it to the Java.Interop base.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("androidx/camera/core/impl/RequestProcessor$Callback", typeof (IRequestProcessorCallbackInvoker));

        /// <summary>
        /// Handle of the interface class itself, read by Validate for the instance-of check;
        /// class_ref, by contrast, holds the wrapped object's own class.
        /// </summary>
        static IntPtr java_class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Global reference to the runtime class of the wrapped Java object, set once in the
        /// constructor; every GetMethodID call below resolves against it, so method IDs come from
        /// the concrete class rather than the interface.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Returns the managed peer for a Java handle; transfer says whether the caller's reference
        /// is handed over or stays with the caller.
        /// </summary>
        public static global::AndroidX.Camera.Core.Impl.IRequestProcessorCallback? GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessorCallback>(handle, transfer);
        }

        /// <summary>
        /// Static because it runs inside the base-constructor argument list, before any instance
        /// field exists; a handle whose object does not implement RequestProcessor$Callback is
        /// rejected there with an InvalidCastException naming both types, so no peer is built
        /// around it.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "androidx.camera.core.impl.RequestProcessor.Callback"));
            return handle;
        }

        /// <summary>
        /// Reported to the Java.Lang.Object base as the Java class of this peer; it is the concrete
        /// class held in class_ref, which stays IntPtr.Zero until the constructor body has run.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Reported to the base as the managed peer type recorded in _members.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Validate runs first, then the base takes the handle according to transfer, and only
        /// after that does the body read Handle to fetch the object's class.
        /// </summary>
        public IRequestProcessorCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference, which is valid only in the current JNI
            // frame.
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            // Promoting it to a global reference lets class_ref outlive this call and serve later
            // method-ID lookups from any thread.
            class_ref = JNIEnv.NewGlobalRef (local_ref);
            // The local reference is not needed once the global one exists; deleting it keeps the
            // frame's local-reference table from filling up.
            JNIEnv.DeleteLocalRef (local_ref);
        }

        protected override void Dispose (bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// Cached delegate for the buffer-lost entry point; null until its handler getter first
        /// runs, then shared by every instance because the field is static.
        /// </summary>
        static Delegate? cb_onCaptureBufferLost_Landroidx_camera_core_impl_RequestProcessor_Request_JI;
#pragma warning disable 0169
        /// <summary>
        /// Creates the Java-to-managed delegate on the first call and returns the cached one after
        /// that; the _JniMarshal_PPLJI_V cast must match the n_ method's parameter list of
        /// environment, this, an object, a long and an int, with no result.
        /// </summary>
        static Delegate GetOnCaptureBufferLost_Landroidx_camera_core_impl_RequestProcessor_Request_JIHandler ()
        {
            if (cb_onCaptureBufferLost_Landroidx_camera_core_impl_RequestProcessor_Request_JI == null)
                cb_onCaptureBufferLost_Landroidx_camera_core_impl_RequestProcessor_Request_JI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJI_V) n_OnCaptureBufferLost_Landroidx_camera_core_impl_RequestProcessor_Request_JI);
            return cb_onCaptureBufferLost_Landroidx_camera_core_impl_RequestProcessor_Request_JI;
        }

        /// <summary>
        /// Entry point when Java calls onCaptureBufferLost on an object whose managed peer
        /// implements the interface; native__this and native_request belong to the caller, so both
        /// lookups use DoNotTransfer and leave those references alone.
        /// </summary>
        static void n_OnCaptureBufferLost_Landroidx_camera_core_impl_RequestProcessor_Request_JI (IntPtr jnienv, IntPtr native__this, IntPtr native_request, long frameNumber, int dropped)
        {
            global::AndroidX.Camera.Core.Impl.IRequestProcessorCallback __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessorCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // A Java null request gives null here, and the ! on the next line only silences the
            // nullable warning, so the handler can still receive null.
            global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest? request = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest> (native_request, JniHandleOwnership.DoNotTransfer);
            // frameNumber and dropped arrive as primitives and pass through unchanged.
            __this.OnCaptureBufferLost (request!, frameNumber, dropped);
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance method ID; IntPtr.Zero means it has not been looked up yet, so the first
        /// call pays for GetMethodID and later calls reuse the result.
        /// </summary>
        IntPtr id_onCaptureBufferLost_Landroidx_camera_core_impl_RequestProcessor_Request_JI;
        /// <summary>
        /// Managed-to-Java direction: forwards the call to the wrapped Java object's
        /// onCaptureBufferLost.
        /// </summary>
        public unsafe void OnCaptureBufferLost (global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest request, long frameNumber, int dropped)
        {
            if (id_onCaptureBufferLost_Landroidx_camera_core_impl_RequestProcessor_Request_JI == IntPtr.Zero)
                id_onCaptureBufferLost_Landroidx_camera_core_impl_RequestProcessor_Request_JI = JNIEnv.GetMethodID (class_ref, "onCaptureBufferLost", "(Landroidx/camera/core/impl/RequestProcessor$Request;JI)V");
            // One JValue per argument on the stack, in signature order; stack memory is enough
            // because CallVoidMethod has finished reading it before this method returns.
            JValue* __args = stackalloc JValue [3];
            // A null request is sent as a Java null; otherwise the request must be a
            // Java.Lang.Object, or the cast throws InvalidCastException before the Java call is
            // made.
            __args [0] = new JValue (request == null ? IntPtr.Zero : ((global::Java.Lang.Object) request).Handle);
            __args [1] = new JValue (frameNumber);
            __args [2] = new JValue (dropped);
            // JNI CallVoidMethod dispatches virtually, so an override in the object's concrete
            // Java class is the one that runs.
            JNIEnv.CallVoidMethod  (Handle, id_onCaptureBufferLost_Landroidx_camera_core_impl_RequestProcessor_Request_JI, __args);
        }

        static Delegate? cb_onCaptureCompleted_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_;
#pragma warning disable 0169
        /// <summary>
        /// Same lazy delegate caching as the buffer-lost handler; _JniMarshal_PPLL_V fits two
        /// object arguments after environment and this.
        /// </summary>
        static Delegate GetOnCaptureCompleted_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_Handler ()
        {
            if (cb_onCaptureCompleted_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_ == null)
                cb_onCaptureCompleted_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnCaptureCompleted_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_);
            return cb_onCaptureCompleted_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_;
        }

        /// <summary>
        /// Resolves the receiving peer, the request and the CameraCaptureResult without taking
        /// ownership of any of the three references.
        /// </summary>
        static void n_OnCaptureCompleted_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_request, IntPtr native_result)
        {
            global::AndroidX.Camera.Core.Impl.IRequestProcessorCallback __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessorCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest? request = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest> (native_request, JniHandleOwnership.DoNotTransfer);
            global::AndroidX.Camera.Core.Impl.ICameraCaptureResult? result = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.ICameraCaptureResult> (native_result, JniHandleOwnership.DoNotTransfer);
            // Either argument may still be null here when Java passed null, despite the ! on each.
            __this.OnCaptureCompleted (request!, result!);
        }
#pragma warning restore 0169

        IntPtr id_onCaptureCompleted_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_;
        public unsafe void OnCaptureCompleted (global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest request, global::AndroidX.Camera.Core.Impl.ICameraCaptureResult result)
        {
            // The signature takes a RequestProcessor$Request and a CameraCaptureResult and returns
            // void; both object types must match the Java declaration.
            if (id_onCaptureCompleted_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_ == IntPtr.Zero)
                id_onCaptureCompleted_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_ = JNIEnv.GetMethodID (class_ref, "onCaptureCompleted", "(Landroidx/camera/core/impl/RequestProcessor$Request;Landroidx/camera/core/impl/CameraCaptureResult;)V");
            JValue* __args = stackalloc JValue [2];
            // Each argument is converted independently, so mixed input is valid: a null result
            // puts IntPtr.Zero in slot 1 while slot 0 still carries the request's handle.
            __args [0] = new JValue (request == null ? IntPtr.Zero : ((global::Java.Lang.Object) request).Handle);
            __args [1] = new JValue (result == null ? IntPtr.Zero : ((global::Java.Lang.Object) result).Handle);
            JNIEnv.CallVoidMethod  (Handle, id_onCaptureCompleted_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_, __args);
        }

        static Delegate? cb_onCaptureFailed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureFailure_;
#pragma warning disable 0169
        /// <summary>
        /// Shares its delegate type with onCaptureCompleted because both take two object arguments;
        /// only the target n_ method differs.
        /// </summary>
        static Delegate GetOnCaptureFailed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureFailure_Handler ()
        {
            if (cb_onCaptureFailed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureFailure_ == null)
                cb_onCaptureFailed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureFailure_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnCaptureFailed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureFailure_);
            return cb_onCaptureFailed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureFailure_;
        }

        static void n_OnCaptureFailed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureFailure_ (IntPtr jnienv, IntPtr native__this, IntPtr native_request, IntPtr native_failure)
        {
            global::AndroidX.Camera.Core.Impl.IRequestProcessorCallback __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessorCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest? request = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest> (native_request, JniHandleOwnership.DoNotTransfer);
            // CameraCaptureFailure is looked up as a class type, unlike the interface types used
            // for the other arguments in this wrapper.
            global::AndroidX.Camera.Core.Impl.CameraCaptureFailure? failure = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.CameraCaptureFailure> (native_failure, JniHandleOwnership.DoNotTransfer);
            __this.OnCaptureFailed (request!, failure!);
        }
#pragma warning restore 0169

        IntPtr id_onCaptureFailed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureFailure_;
        public unsafe void OnCaptureFailed (global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest request, global::AndroidX.Camera.Core.Impl.CameraCaptureFailure failure)
        {
            if (id_onCaptureFailed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureFailure_ == IntPtr.Zero)
                id_onCaptureFailed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureFailure_ = JNIEnv.GetMethodID (class_ref, "onCaptureFailed", "(Landroidx/camera/core/impl/RequestProcessor$Request;Landroidx/camera/core/impl/CameraCaptureFailure;)V");
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (request == null ? IntPtr.Zero : ((global::Java.Lang.Object) request).Handle);
            __args [1] = new JValue (failure == null ? IntPtr.Zero : failure.Handle);
            JNIEnv.CallVoidMethod  (Handle, id_onCaptureFailed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureFailure_, __args);
        }

        static Delegate? cb_onCaptureProgressed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_;
#pragma warning disable 0169
        static Delegate GetOnCaptureProgressed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_Handler ()
        {
            if (cb_onCaptureProgressed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_ == null)
                cb_onCaptureProgressed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnCaptureProgressed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_);
            return cb_onCaptureProgressed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_;
        }

        /// <summary>
        /// The partial result has the same CameraCaptureResult type as in onCaptureCompleted, so
        /// only the Java method name and this n_ target tell the two events apart.
        /// </summary>
        static void n_OnCaptureProgressed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_ (IntPtr jnienv, IntPtr native__this, IntPtr native_request, IntPtr native_partialResult)
        {
            global::AndroidX.Camera.Core.Impl.IRequestProcessorCallback __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessorCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest? request = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest> (native_request, JniHandleOwnership.DoNotTransfer);
            global::AndroidX.Camera.Core.Impl.ICameraCaptureResult? partialResult = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.ICameraCaptureResult> (native_partialResult, JniHandleOwnership.DoNotTransfer);
            __this.OnCaptureProgressed (request!, partialResult!);
        }
#pragma warning restore 0169

        IntPtr id_onCaptureProgressed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_;
        public unsafe void OnCaptureProgressed (global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest request, global::AndroidX.Camera.Core.Impl.ICameraCaptureResult partialResult)
        {
            // The signature is identical to onCaptureCompleted's, and the name string alone
            // selects the method, so exchanging the two names would exchange the events without
            // any error.
            if (id_onCaptureProgressed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_ == IntPtr.Zero)
                id_onCaptureProgressed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_ = JNIEnv.GetMethodID (class_ref, "onCaptureProgressed", "(Landroidx/camera/core/impl/RequestProcessor$Request;Landroidx/camera/core/impl/CameraCaptureResult;)V");
            JValue* __args = stackalloc JValue [2];
            __args [0] = new JValue (request == null ? IntPtr.Zero : ((global::Java.Lang.Object) request).Handle);
            __args [1] = new JValue (partialResult == null ? IntPtr.Zero : ((global::Java.Lang.Object) partialResult).Handle);
            JNIEnv.CallVoidMethod  (Handle, id_onCaptureProgressed_Landroidx_camera_core_impl_RequestProcessor_Request_Landroidx_camera_core_impl_CameraCaptureResult_, __args);
        }

        static Delegate? cb_onCaptureSequenceAborted_I;
#pragma warning disable 0169
        /// <summary>
        /// _JniMarshal_PPI_V fits a single int after environment and this.
        /// </summary>
        static Delegate GetOnCaptureSequenceAborted_IHandler ()
        {
            if (cb_onCaptureSequenceAborted_I == null)
                cb_onCaptureSequenceAborted_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnCaptureSequenceAborted_I);
            return cb_onCaptureSequenceAborted_I;
        }

        /// <summary>
        /// Only a sequence id arrives, so the receiver is the one reference that needs a peer
        /// lookup.
        /// </summary>
        static void n_OnCaptureSequenceAborted_I (IntPtr jnienv, IntPtr native__this, int sequenceId)
        {
            global::AndroidX.Camera.Core.Impl.IRequestProcessorCallback __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessorCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnCaptureSequenceAborted (sequenceId);
        }
#pragma warning restore 0169

        IntPtr id_onCaptureSequenceAborted_I;
        public unsafe void OnCaptureSequenceAborted (int sequenceId)
        {
            // (I)V: one int argument and a void result.
            if (id_onCaptureSequenceAborted_I == IntPtr.Zero)
                id_onCaptureSequenceAborted_I = JNIEnv.GetMethodID (class_ref, "onCaptureSequenceAborted", "(I)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (sequenceId);
            JNIEnv.CallVoidMethod  (Handle, id_onCaptureSequenceAborted_I, __args);
        }

        static Delegate? cb_onCaptureSequenceCompleted_IJ;
#pragma warning disable 0169
        static Delegate GetOnCaptureSequenceCompleted_IJHandler ()
        {
            if (cb_onCaptureSequenceCompleted_IJ == null)
                cb_onCaptureSequenceCompleted_IJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIJ_V) n_OnCaptureSequenceCompleted_IJ);
            return cb_onCaptureSequenceCompleted_IJ;
        }

        /// <summary>
        /// sequenceId and frameNumber are primitives passed on as they are; the receiver is the
        /// only reference resolved.
        /// </summary>
        static void n_OnCaptureSequenceCompleted_IJ (IntPtr jnienv, IntPtr native__this, int sequenceId, long frameNumber)
        {
            global::AndroidX.Camera.Core.Impl.IRequestProcessorCallback __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessorCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnCaptureSequenceCompleted (sequenceId, frameNumber);
        }
#pragma warning restore 0169

        IntPtr id_onCaptureSequenceCompleted_IJ;
        public unsafe void OnCaptureSequenceCompleted (int sequenceId, long frameNumber)
        {
            if (id_onCaptureSequenceCompleted_IJ == IntPtr.Zero)
                id_onCaptureSequenceCompleted_IJ = JNIEnv.GetMethodID (class_ref, "onCaptureSequenceCompleted", "(IJ)V");
            JValue* __args = stackalloc JValue [2];
            // Slot order follows (IJ)V: the int sequenceId first, then the long frameNumber;
            // reversing them would hand Java values of the wrong width.
            __args [0] = new JValue (sequenceId);
            __args [1] = new JValue (frameNumber);
            JNIEnv.CallVoidMethod  (Handle, id_onCaptureSequenceCompleted_IJ, __args);
        }

        static Delegate? cb_onCaptureStarted_Landroidx_camera_core_impl_RequestProcessor_Request_JJ;
#pragma warning disable 0169
        /// <summary>
        /// _JniMarshal_PPLJJ_V fits one object and two longs after environment and this.
        /// </summary>
        static Delegate GetOnCaptureStarted_Landroidx_camera_core_impl_RequestProcessor_Request_JJHandler ()
        {
            if (cb_onCaptureStarted_Landroidx_camera_core_impl_RequestProcessor_Request_JJ == null)
                cb_onCaptureStarted_Landroidx_camera_core_impl_RequestProcessor_Request_JJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJJ_V) n_OnCaptureStarted_Landroidx_camera_core_impl_RequestProcessor_Request_JJ);
            return cb_onCaptureStarted_Landroidx_camera_core_impl_RequestProcessor_Request_JJ;
        }

        /// <summary>
        /// frameNumber and timestamp are both long and are passed on in declaration order without
        /// conversion.
        /// </summary>
        static void n_OnCaptureStarted_Landroidx_camera_core_impl_RequestProcessor_Request_JJ (IntPtr jnienv, IntPtr native__this, IntPtr native_request, long frameNumber, long timestamp)
        {
            global::AndroidX.Camera.Core.Impl.IRequestProcessorCallback __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessorCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest? request = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest> (native_request, JniHandleOwnership.DoNotTransfer);
            __this.OnCaptureStarted (request!, frameNumber, timestamp);
        }
#pragma warning restore 0169

        IntPtr id_onCaptureStarted_Landroidx_camera_core_impl_RequestProcessor_Request_JJ;
        public unsafe void OnCaptureStarted (global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest request, long frameNumber, long timestamp)
        {
            // The signature is the request followed by two longs, and frameNumber must come before
            // timestamp to match the Java parameter order.
            if (id_onCaptureStarted_Landroidx_camera_core_impl_RequestProcessor_Request_JJ == IntPtr.Zero)
                id_onCaptureStarted_Landroidx_camera_core_impl_RequestProcessor_Request_JJ = JNIEnv.GetMethodID (class_ref, "onCaptureStarted", "(Landroidx/camera/core/impl/RequestProcessor$Request;JJ)V");
            // Three slots: slot 0 holds the request handle or IntPtr.Zero, and slots 1 and 2 hold
            // the two longs; because both are long, swapping them would still compile but give
            // Java the values in the wrong roles.
            JValue* __args = stackalloc JValue [3];
            __args [0] = new JValue (request == null ? IntPtr.Zero : ((global::Java.Lang.Object) request).Handle);
            __args [1] = new JValue (frameNumber);
            __args [2] = new JValue (timestamp);
            JNIEnv.CallVoidMethod  (Handle, id_onCaptureStarted_Landroidx_camera_core_impl_RequestProcessor_Request_JJ, __args);
        }
    }
}
