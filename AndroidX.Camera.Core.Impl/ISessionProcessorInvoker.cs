/*
 * Wraps a Java object that implements androidx.camera.core.impl.SessionProcessor so managed code
 * can call it through the ISessionProcessor interface, and supplies static entry points so Java
 * can call into a managed implementation. Outbound calls go from each public method to a JNI
 * method ID, which is looked up once against class_ref and cached per instance, then through a
 * stack-allocated JValue array into JNIEnv on base.Handle. Inbound calls go from a cached
 * delegate, built by a Get...Handler method, to an n_ method that finds the managed peer for the
 * Java receiver and forwards the call to it. The constructor must run before any outbound call
 * because it validates the handle and sets class_ref, and Dispose releases that class reference.
 */
using System;
using Android.Runtime;

namespace AndroidX.Camera.Core.Impl
{
    /// <summary>
    /// Binds this managed type to the Java interface name; DoNotGenerateAcw stops a Java callable
    /// wrapper from being produced for it, since it only wraps objects that already exist on the
    /// Java side.
    /// </summary>
    [Register("androidx/camera/core/impl/SessionProcessor", DoNotGenerateAcw = true)]
    internal class ISessionProcessorInvoker : global::Java.Lang.Object, ISessionProcessor
    {
        /// <summary>
        /// Global reference to the concrete runtime class of the wrapped Java object, not the
        /// interface. Method IDs are looked up against it, so they resolve to the implementing
        /// class. It is set once in the constructor and released in Dispose.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Class handle of the SessionProcessor interface itself, taken from the shared _members,
        /// as opposed to class_ref, which is the concrete class of one wrapped object. Only
        /// Validate uses it, for the instance-of test.
        /// </summary>
        static IntPtr java_class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Every instance returns the same static _members, which ties this wrapper to the Java
        /// type name given at the bottom of the class.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Returns the per-instance concrete class, not the interface class, so runtime lookups
        /// made through the base class resolve against the real implementing type.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return class_ref; }
        }

        /// <summary>
        /// The managed type recorded in _members, which is this invoker type.
        /// </summary>
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Converts a raw JNI handle into the managed interface, reusing an existing peer where the
        /// runtime has one; transfer states whether the caller's reference is kept, released or
        /// taken over.
        /// </summary>
        public static global::AndroidX.Camera.Core.Impl.ISessionProcessor GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.ISessionProcessor>(handle, transfer);
        }

        /// <summary>
        /// Runs inside the constructor initializer, before the base constructor, so a handle that
        /// does not implement SessionProcessor is rejected before any object takes ownership of it.
        /// The exception text names the object's actual Java class, for example a class that
        /// implements some other camera interface.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new InvalidCastException("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance(handle) + "' to type 'androidx.camera.core.impl.SessionProcessor'.");
            return handle;
        }

        /// <summary>
        /// Order matters: Validate checks the handle, the base constructor stores it according to
        /// transfer, and only then is base.Handle available for the class lookup below.
        /// </summary>
        public ISessionProcessorInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
        {
            // GetObjectClass returns a local reference that is valid only for the current native
            // frame. It is promoted to a global reference so it can be stored across calls, and
            // the local one is then deleted so it does not stay in the thread's local reference
            // table.
            var localRef = JNIEnv.GetObjectClass(base.Handle);
            class_ref = JNIEnv.NewGlobalRef(localRef);
            JNIEnv.DeleteLocalRef(localRef);
        }

        /// <summary>
        /// The zero check and the reset below make a second Dispose harmless: the global class
        /// reference is deleted once only. Method IDs cached in the id_ fields are not cleared
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef(class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Static cache of the delegate that Java native registration binds to n_AbortCapture_I;
        /// one delegate serves every instance.
        /// </summary>
        static Delegate? cb_abortCapture_I;

        /// <summary>
        /// Creates the delegate on first request and returns the same one afterwards.
        /// JNINativeWrapper.CreateDelegate wraps the target so the runtime can handle managed
        /// exceptions at the JNI boundary.
        /// </summary>
        static Delegate GetAbortCapture_IHandler()
        {
            if (cb_abortCapture_I == null)
                cb_abortCapture_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_V) n_AbortCapture_I);
            return cb_abortCapture_I;
        }

        /// <summary>
        /// Entry point from Java: native__this is the Java receiver, mapped to its managed peer
        /// with DoNotTransfer because the JNI caller still owns that reference. The int sequence id
        /// is passed through unchanged.
        /// </summary>
        static void n_AbortCapture_I(IntPtr jnienv, IntPtr native__this, int captureSequenceId)
        {
            global::AndroidX.Camera.Core.Impl.ISessionProcessor? __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.ISessionProcessor>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.AbortCapture(captureSequenceId);
        }

        /// <summary>
        /// Per-instance cache of the Java method ID; zero means it has not yet been looked up
        /// against class_ref.
        /// </summary>
        IntPtr id_abortCapture_I;

        /// <summary>
        /// The JNI signature (I)V means one int parameter and a void return, so the argument array
        /// has exactly one slot, holding captureSequenceId as a JValue.
        /// </summary>
        public unsafe void AbortCapture(int captureSequenceId)
        {
            if (id_abortCapture_I == IntPtr.Zero)
                id_abortCapture_I = JNIEnv.GetMethodID(class_ref, "abortCapture", "(I)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(captureSequenceId);
            JNIEnv.CallVoidMethod(base.Handle, id_abortCapture_I, __args);
        }

        /// <summary>
        /// Delegate cache for the deInitSession callback, filled lazily the same way as the other
        /// handler caches.
        /// </summary>
        static Delegate? cb_deInitSession;

        /// <summary>
        /// Returns the cached delegate for n_DeInitSession, creating it on the first call.
        /// </summary>
        static Delegate GetDeInitSessionHandler()
        {
            if (cb_deInitSession == null)
                cb_deInitSession = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V) n_DeInitSession);
            return cb_deInitSession;
        }

        /// <summary>
        /// Maps the Java receiver to its managed peer without taking over the reference, then
        /// forwards the call; there are no arguments to convert.
        /// </summary>
        static void n_DeInitSession(IntPtr jnienv, IntPtr native__this)
        {
            global::AndroidX.Camera.Core.Impl.ISessionProcessor? __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.ISessionProcessor>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.DeInitSession();
        }

        /// <summary>
        /// Cached method ID for deInitSession; zero until the first call.
        /// </summary>
        IntPtr id_deInitSession;

        /// <summary>
        /// The signature ()V takes no arguments, so this overload of CallVoidMethod needs no JValue
        /// array.
        /// </summary>
        public void DeInitSession()
        {
            if (id_deInitSession == IntPtr.Zero)
                id_deInitSession = JNIEnv.GetMethodID(class_ref, "deInitSession", "()V");
            JNIEnv.CallVoidMethod(base.Handle, id_deInitSession);
        }

        /// <summary>
        /// Delegate cache for the four-argument initSession callback, whose marshal type returns an
        /// object handle.
        /// </summary>
        static Delegate? cb_initSession_Landroidx_camera_core_CameraInfo_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_;

        /// <summary>
        /// Builds the initSession delegate once, typed as two JNI pointers plus four object
        /// arguments and an object result, and reuses it afterwards.
        /// </summary>
        static Delegate GetInitSession_Landroidx_camera_core_CameraInfo_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_Handler()
        {
            if (cb_initSession_Landroidx_camera_core_CameraInfo_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_ == null)
                cb_initSession_Landroidx_camera_core_CameraInfo_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLLLL_L) n_InitSession_Landroidx_camera_core_CameraInfo_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_);
            return cb_initSession_Landroidx_camera_core_CameraInfo_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_;
        }

        /// <summary>
        /// Each of the four incoming handles is wrapped with DoNotTransfer because Java still owns
        /// those references. ToLocalJniHandle turns the managed SessionConfig result into a new
        /// local reference, which is what a JNI method returning an object hands back to its Java
        /// caller.
        /// </summary>
        static IntPtr n_InitSession_Landroidx_camera_core_CameraInfo_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_(IntPtr jnienv, IntPtr native__this, IntPtr native_cameraInfo, IntPtr native_previewSurfaceConfig, IntPtr native_imageCaptureSurfaceConfig, IntPtr native_imageAnalysisSurfaceConfig)
        {
            global::AndroidX.Camera.Core.Impl.ISessionProcessor? __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.ISessionProcessor>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::AndroidX.Camera.Core.ICameraInfo? cameraInfo = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.ICameraInfo>(native_cameraInfo, JniHandleOwnership.DoNotTransfer);
            global::AndroidX.Camera.Core.Impl.OutputSurface? previewSurfaceConfig = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.OutputSurface>(native_previewSurfaceConfig, JniHandleOwnership.DoNotTransfer);
            global::AndroidX.Camera.Core.Impl.OutputSurface? imageCaptureSurfaceConfig = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.OutputSurface>(native_imageCaptureSurfaceConfig, JniHandleOwnership.DoNotTransfer);
            global::AndroidX.Camera.Core.Impl.OutputSurface? imageAnalysisSurfaceConfig = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.OutputSurface>(native_imageAnalysisSurfaceConfig, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle(__this.InitSession(cameraInfo, previewSurfaceConfig, imageCaptureSurfaceConfig, imageAnalysisSurfaceConfig));
            return __ret;
        }

        /// <summary>
        /// Cached method ID for initSession; its name encodes the four parameter types so it
        /// differs from any overload.
        /// </summary>
        IntPtr id_initSession_Landroidx_camera_core_CameraInfo_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_;

        /// <summary>
        /// The signature lists CameraInfo and three OutputSurface parameters and returns
        /// SessionConfig; the four slots below must stay in that order. Any null argument is sent
        /// as IntPtr.Zero, which Java receives as null.
        /// </summary>
        public unsafe global::AndroidX.Camera.Core.Impl.SessionConfig? InitSession(global::AndroidX.Camera.Core.ICameraInfo? cameraInfo, global::AndroidX.Camera.Core.Impl.OutputSurface? previewSurfaceConfig, global::AndroidX.Camera.Core.Impl.OutputSurface? imageCaptureSurfaceConfig, global::AndroidX.Camera.Core.Impl.OutputSurface? imageAnalysisSurfaceConfig)
        {
            if (id_initSession_Landroidx_camera_core_CameraInfo_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_ == IntPtr.Zero)
                id_initSession_Landroidx_camera_core_CameraInfo_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_ = JNIEnv.GetMethodID(class_ref, "initSession", "(Landroidx/camera/core/CameraInfo;Landroidx/camera/core/impl/OutputSurface;Landroidx/camera/core/impl/OutputSurface;Landroidx/camera/core/impl/OutputSurface;)Landroidx/camera/core/impl/SessionConfig;");
            JValue* __args = stackalloc JValue[4];
            // cameraInfo is an interface, so it is cast to Java.Lang.Object to reach its Handle;
            // the OutputSurface arguments expose Handle directly.
            __args[0] = new JValue(cameraInfo == null ? IntPtr.Zero : ((Java.Lang.Object) cameraInfo).Handle);
            __args[1] = new JValue(previewSurfaceConfig == null ? IntPtr.Zero : previewSurfaceConfig.Handle);
            __args[2] = new JValue(imageCaptureSurfaceConfig == null ? IntPtr.Zero : imageCaptureSurfaceConfig.Handle);
            __args[3] = new JValue(imageAnalysisSurfaceConfig == null ? IntPtr.Zero : imageAnalysisSurfaceConfig.Handle);
            // CallObjectMethod returns a local reference. TransferLocalRef hands it to GetObject,
            // which takes it over, so no separate delete of the returned reference is needed here.
            return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.SessionConfig>(JNIEnv.CallObjectMethod(base.Handle, id_initSession_Landroidx_camera_core_CameraInfo_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_Landroidx_camera_core_impl_OutputSurface_, __args), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Delegate cache for the onCaptureSessionEnd callback.
        /// </summary>
        static Delegate? cb_onCaptureSessionEnd;

        /// <summary>
        /// Lazily creates the delegate for n_OnCaptureSessionEnd and returns the cached one on
        /// later calls.
        /// </summary>
        static Delegate GetOnCaptureSessionEndHandler()
        {
            if (cb_onCaptureSessionEnd == null)
                cb_onCaptureSessionEnd = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V) n_OnCaptureSessionEnd);
            return cb_onCaptureSessionEnd;
        }

        /// <summary>
        /// Forwards a Java call with no arguments to the managed implementation found for
        /// native__this.
        /// </summary>
        static void n_OnCaptureSessionEnd(IntPtr jnienv, IntPtr native__this)
        {
            global::AndroidX.Camera.Core.Impl.ISessionProcessor? __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.ISessionProcessor>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.OnCaptureSessionEnd();
        }

        /// <summary>
        /// Cached method ID for onCaptureSessionEnd; zero until first use.
        /// </summary>
        IntPtr id_onCaptureSessionEnd;

        /// <summary>
        /// Calls the Java method with signature ()V, passing no argument array.
        /// </summary>
        public void OnCaptureSessionEnd()
        {
            if (id_onCaptureSessionEnd == IntPtr.Zero)
                id_onCaptureSessionEnd = JNIEnv.GetMethodID(class_ref, "onCaptureSessionEnd", "()V");
            JNIEnv.CallVoidMethod(base.Handle, id_onCaptureSessionEnd);
        }

        /// <summary>
        /// Delegate cache for onCaptureSessionStart, which takes one RequestProcessor argument.
        /// </summary>
        static Delegate? cb_onCaptureSessionStart_Landroidx_camera_core_impl_RequestProcessor_;

        /// <summary>
        /// Creates the delegate over n_OnCaptureSessionStart on first request and reuses it.
        /// </summary>
        static Delegate GetOnCaptureSessionStart_Landroidx_camera_core_impl_RequestProcessor_Handler()
        {
            if (cb_onCaptureSessionStart_Landroidx_camera_core_impl_RequestProcessor_ == null)
                cb_onCaptureSessionStart_Landroidx_camera_core_impl_RequestProcessor_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V) n_OnCaptureSessionStart_Landroidx_camera_core_impl_RequestProcessor_);
            return cb_onCaptureSessionStart_Landroidx_camera_core_impl_RequestProcessor_;
        }

        /// <summary>
        /// The RequestProcessor handle is wrapped with DoNotTransfer, so the managed wrapper does
        /// not take over Java's reference.
        /// </summary>
        static void n_OnCaptureSessionStart_Landroidx_camera_core_impl_RequestProcessor_(IntPtr jnienv, IntPtr native__this, IntPtr native_requestProcessor)
        {
            global::AndroidX.Camera.Core.Impl.ISessionProcessor? __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.ISessionProcessor>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::AndroidX.Camera.Core.Impl.IRequestProcessor? requestProcessor = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessor>(native_requestProcessor, JniHandleOwnership.DoNotTransfer);
            __this.OnCaptureSessionStart(requestProcessor);
        }

        /// <summary>
        /// Cached method ID for onCaptureSessionStart.
        /// </summary>
        IntPtr id_onCaptureSessionStart_Landroidx_camera_core_impl_RequestProcessor_;

        /// <summary>
        /// One object slot is filled from the RequestProcessor's handle through a Java.Lang.Object
        /// cast, or with IntPtr.Zero when requestProcessor is null.
        /// </summary>
        public unsafe void OnCaptureSessionStart(global::AndroidX.Camera.Core.Impl.IRequestProcessor? requestProcessor)
        {
            if (id_onCaptureSessionStart_Landroidx_camera_core_impl_RequestProcessor_ == IntPtr.Zero)
                id_onCaptureSessionStart_Landroidx_camera_core_impl_RequestProcessor_ = JNIEnv.GetMethodID(class_ref, "onCaptureSessionStart", "(Landroidx/camera/core/impl/RequestProcessor;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(requestProcessor == null ? IntPtr.Zero : ((Java.Lang.Object) requestProcessor).Handle);
            JNIEnv.CallVoidMethod(base.Handle, id_onCaptureSessionStart_Landroidx_camera_core_impl_RequestProcessor_, __args);
        }

        /// <summary>
        /// Delegate cache for setParameters, which takes one Config argument.
        /// </summary>
        static Delegate? cb_setParameters_Landroidx_camera_core_impl_Config_;

        /// <summary>
        /// Creates the setParameters delegate once and returns it on every later request.
        /// </summary>
        static Delegate GetSetParameters_Landroidx_camera_core_impl_Config_Handler()
        {
            if (cb_setParameters_Landroidx_camera_core_impl_Config_ == null)
                cb_setParameters_Landroidx_camera_core_impl_Config_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V) n_SetParameters_Landroidx_camera_core_impl_Config_);
            return cb_setParameters_Landroidx_camera_core_impl_Config_;
        }

        /// <summary>
        /// Wraps the incoming Config handle without taking ownership and forwards it to the managed
        /// SetParameters.
        /// </summary>
        static void n_SetParameters_Landroidx_camera_core_impl_Config_(IntPtr jnienv, IntPtr native__this, IntPtr native_config)
        {
            global::AndroidX.Camera.Core.Impl.ISessionProcessor? __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.ISessionProcessor>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::AndroidX.Camera.Core.Impl.IConfig? config = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IConfig>(native_config, JniHandleOwnership.DoNotTransfer);
            __this.SetParameters(config);
        }

        /// <summary>
        /// Cached method ID for setParameters.
        /// </summary>
        IntPtr id_setParameters_Landroidx_camera_core_impl_Config_;

        /// <summary>
        /// Sends config as a single object argument, with null becoming IntPtr.Zero, to the Java
        /// method with signature (Config)V.
        /// </summary>
        public unsafe void SetParameters(global::AndroidX.Camera.Core.Impl.IConfig? config)
        {
            if (id_setParameters_Landroidx_camera_core_impl_Config_ == IntPtr.Zero)
                id_setParameters_Landroidx_camera_core_impl_Config_ = JNIEnv.GetMethodID(class_ref, "setParameters", "(Landroidx/camera/core/impl/Config;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(config == null ? IntPtr.Zero : ((Java.Lang.Object) config).Handle);
            JNIEnv.CallVoidMethod(base.Handle, id_setParameters_Landroidx_camera_core_impl_Config_, __args);
        }

        /// <summary>
        /// Delegate cache for startCapture; the marshal type returns an int.
        /// </summary>
        static Delegate? cb_startCapture_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_;

        /// <summary>
        /// Creates the startCapture delegate on first use and reuses it afterwards.
        /// </summary>
        static Delegate GetStartCapture_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_Handler()
        {
            if (cb_startCapture_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_ == null)
                cb_startCapture_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_I) n_StartCapture_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_);
            return cb_startCapture_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_;
        }

        /// <summary>
        /// The int returned by the managed StartCapture goes back to Java unchanged as the JNI int
        /// result.
        /// </summary>
        static int n_StartCapture_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_(IntPtr jnienv, IntPtr native__this, IntPtr native_callback)
        {
            global::AndroidX.Camera.Core.Impl.ISessionProcessor? __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.ISessionProcessor>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::AndroidX.Camera.Core.Impl.ISessionProcessorCaptureCallback? callback = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.ISessionProcessorCaptureCallback>(native_callback, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.StartCapture(callback);
            return __ret;
        }

        /// <summary>
        /// Cached method ID for startCapture.
        /// </summary>
        IntPtr id_startCapture_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_;

        /// <summary>
        /// In the JNI signature the $ in SessionProcessor$CaptureCallback names a nested Java type.
        /// The int result of CallIntMethod is returned as is.
        /// </summary>
        public unsafe int StartCapture(global::AndroidX.Camera.Core.Impl.ISessionProcessorCaptureCallback? callback)
        {
            if (id_startCapture_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_ == IntPtr.Zero)
                id_startCapture_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_ = JNIEnv.GetMethodID(class_ref, "startCapture", "(Landroidx/camera/core/impl/SessionProcessor$CaptureCallback;)I");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(callback == null ? IntPtr.Zero : ((Java.Lang.Object) callback).Handle);
            return JNIEnv.CallIntMethod(base.Handle, id_startCapture_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_, __args);
        }

        /// <summary>
        /// Delegate cache for startRepeating, which has the same shape as startCapture: one
        /// callback argument and an int result.
        /// </summary>
        static Delegate? cb_startRepeating_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_;

        /// <summary>
        /// Creates the startRepeating delegate once and returns the cached one later.
        /// </summary>
        static Delegate GetStartRepeating_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_Handler()
        {
            if (cb_startRepeating_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_ == null)
                cb_startRepeating_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_I) n_StartRepeating_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_);
            return cb_startRepeating_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_;
        }

        /// <summary>
        /// Wraps the callback handle without taking ownership, calls the managed StartRepeating and
        /// returns its int to Java.
        /// </summary>
        static int n_StartRepeating_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_(IntPtr jnienv, IntPtr native__this, IntPtr native_callback)
        {
            global::AndroidX.Camera.Core.Impl.ISessionProcessor? __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.ISessionProcessor>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::AndroidX.Camera.Core.Impl.ISessionProcessorCaptureCallback? callback = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.ISessionProcessorCaptureCallback>(native_callback, JniHandleOwnership.DoNotTransfer);
            int __ret = __this.StartRepeating(callback);
            return __ret;
        }

        /// <summary>
        /// Cached method ID for startRepeating.
        /// </summary>
        IntPtr id_startRepeating_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_;

        /// <summary>
        /// Same argument packing as StartCapture, but resolves the Java method named
        /// startRepeating; its int result is returned unchanged.
        /// </summary>
        public unsafe int StartRepeating(global::AndroidX.Camera.Core.Impl.ISessionProcessorCaptureCallback? callback)
        {
            if (id_startRepeating_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_ == IntPtr.Zero)
                id_startRepeating_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_ = JNIEnv.GetMethodID(class_ref, "startRepeating", "(Landroidx/camera/core/impl/SessionProcessor$CaptureCallback;)I");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(callback == null ? IntPtr.Zero : ((Java.Lang.Object) callback).Handle);
            return JNIEnv.CallIntMethod(base.Handle, id_startRepeating_Landroidx_camera_core_impl_SessionProcessor_CaptureCallback_, __args);
        }

        /// <summary>
        /// Delegate cache for the argument-less stopRepeating callback.
        /// </summary>
        static Delegate? cb_stopRepeating;

        /// <summary>
        /// Creates the stopRepeating delegate on first request and returns the same one afterwards.
        /// </summary>
        static Delegate GetStopRepeatingHandler()
        {
            if (cb_stopRepeating == null)
                cb_stopRepeating = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V) n_StopRepeating);
            return cb_stopRepeating;
        }

        /// <summary>
        /// Forwards a Java stopRepeating call to the managed peer of native__this.
        /// </summary>
        static void n_StopRepeating(IntPtr jnienv, IntPtr native__this)
        {
            global::AndroidX.Camera.Core.Impl.ISessionProcessor? __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.ISessionProcessor>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.StopRepeating();
        }

        /// <summary>
        /// Cached method ID for stopRepeating.
        /// </summary>
        IntPtr id_stopRepeating;

        /// <summary>
        /// Resolves stopRepeating with signature ()V on first use and calls it with no arguments.
        /// </summary>
        public void StopRepeating()
        {
            if (id_stopRepeating == IntPtr.Zero)
                id_stopRepeating = JNIEnv.GetMethodID(class_ref, "stopRepeating", "()V");
            JNIEnv.CallVoidMethod(base.Handle, id_stopRepeating);
        }
        /// <summary>
        /// Shared peer-member table naming the Java interface and this managed type. As a static
        /// readonly field it is initialized before the static java_class_ref or any instance first
        /// reads it.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("androidx/camera/core/impl/SessionProcessor", typeof(ISessionProcessorInvoker));
    }
}
