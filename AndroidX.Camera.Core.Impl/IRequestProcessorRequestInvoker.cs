/*
 * Wraps a Java RequestProcessor.Request so managed code can read its parameters, target output
 * config ids and template id through IRequestProcessorRequest. Java can also read the same three
 * values from a managed implementation. Each property getter looks up its Java method ID once per
 * instance, against class_ref, and calls it. Each n_ method, reached through its cached handler
 * delegate, returns the managed implementation's value converted to a JNI value. Validate checks
 * the handle before the base constructor runs, and the constructor stores the object's class
 * before any getter can use it.
 */
using System;
using Android.Runtime;

namespace AndroidX.Camera.Core.Impl
{
    [global::Android.Runtime.Register("androidx/camera/core/impl/RequestProcessor$Request", DoNotGenerateAcw=true)]
    internal class IRequestProcessorRequestInvoker : global::Java.Lang.Object, global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest {
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("androidx/camera/core/impl/RequestProcessor$Request", typeof (IRequestProcessorRequestInvoker));

        static IntPtr java_class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        IntPtr class_ref;

        /// <summary>
        /// Returns the managed peer for a Java handle, with transfer deciding who owns the passed
        /// reference.
        /// </summary>
        public static global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest? GetObject(IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest>(handle, transfer);
        }

        /// <summary>
        /// Runs before the base constructor and throws InvalidCastException for any object that is
        /// not a RequestProcessor$Request.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                        JNIEnv.GetClassNameFromInstance (handle), "androidx.camera.core.impl.RequestProcessor.Request"));
            return handle;
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// The instance-of check runs before the base constructor, and class_ref becomes a global
        /// reference so the getters can use it on later calls.
        /// </summary>
        public IRequestProcessorRequestInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
            class_ref = JNIEnv.NewGlobalRef (local_ref);
            JNIEnv.DeleteLocalRef (local_ref);
        }

        protected override void Dispose (bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        static Delegate? cb_getParameters;
#pragma warning disable 0169
        /// <summary>
        /// Builds the delegate on first use and caches it in the static field; _JniMarshal_PP_L
        /// fits environment and this with an object result.
        /// </summary>
        static Delegate GetGetParametersHandler ()
        {
            if (cb_getParameters == null)
                cb_getParameters = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetParameters);
            return cb_getParameters;
        }

        /// <summary>
        /// Returns a local reference to the Java peer of the managed Parameters value, which Java
        /// then owns on return.
        /// </summary>
        static IntPtr n_GetParameters (IntPtr jnienv, IntPtr native__this)
        {
            global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.Parameters);
        }
#pragma warning restore 0169

        /// <summary>
        /// Per-instance cache of the getParameters method ID; IntPtr.Zero until the first read of
        /// Parameters.
        /// </summary>
        IntPtr id_getParameters;
        public global::AndroidX.Camera.Core.Impl.IConfig Parameters {
            get {
                if (id_getParameters == IntPtr.Zero)
                    id_getParameters = JNIEnv.GetMethodID (class_ref, "getParameters", "()Landroidx/camera/core/impl/Config;");
                // CallObjectMethod returns a new local reference; TransferLocalRef hands it to the
                // wrapper, so the caller must not delete it, and a Java null comes back as null
                // despite the !.
                return global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IConfig> (JNIEnv.CallObjectMethod (Handle, id_getParameters), JniHandleOwnership.TransferLocalRef)!;
            }
        }

        static Delegate? cb_getTargetOutputConfigIds;
#pragma warning disable 0169
        static Delegate GetGetTargetOutputConfigIdsHandler ()
        {
            if (cb_getTargetOutputConfigIds == null)
                cb_getTargetOutputConfigIds = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetTargetOutputConfigIds);
            return cb_getTargetOutputConfigIds;
        }

        static IntPtr n_GetTargetOutputConfigIds (IntPtr jnienv, IntPtr native__this)
        {
            global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // JavaList<Integer>.ToLocalJniHandle turns the managed list into a java.util.List
            // reference for Java; the elements are already Java.Lang.Integer objects, matching the
            // Java list's element type.
            return global::Android.Runtime.JavaList<global::Java.Lang.Integer>.ToLocalJniHandle (__this.TargetOutputConfigIds);
        }
#pragma warning restore 0169

        IntPtr id_getTargetOutputConfigIds;
        public global::System.Collections.Generic.IList<global::Java.Lang.Integer> TargetOutputConfigIds {
            get {
                if (id_getTargetOutputConfigIds == IntPtr.Zero)
                    id_getTargetOutputConfigIds = JNIEnv.GetMethodID (class_ref, "getTargetOutputConfigIds", "()Ljava/util/List;");
                // The returned java.util.List is wrapped as IList<Integer> with TransferLocalRef,
                // so the wrapper owns the local reference; elements stay boxed Java integers, so
                // reading an id means calling IntValue() on an element.
                return global::Android.Runtime.JavaList<global::Java.Lang.Integer>.FromJniHandle (JNIEnv.CallObjectMethod  (Handle, id_getTargetOutputConfigIds), JniHandleOwnership.TransferLocalRef)!;
            }
        }

        static Delegate? cb_getTemplateId;
#pragma warning disable 0169
        static Delegate GetGetTemplateIdHandler ()
        {
            if (cb_getTemplateId == null)
                cb_getTemplateId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetTemplateId);
            return cb_getTemplateId;
        }

        static int n_GetTemplateId (IntPtr jnienv, IntPtr native__this)
        {
            global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest __this = global::Java.Lang.Object.GetObject<global::AndroidX.Camera.Core.Impl.IRequestProcessorRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            // An int result needs no reference handling, so the managed value goes back to Java
            // directly.
            return __this.TemplateId;
        }
#pragma warning restore 0169

        IntPtr id_getTemplateId;
        public int TemplateId {
            get {
                if (id_getTemplateId == IntPtr.Zero)
                    id_getTemplateId = JNIEnv.GetMethodID (class_ref, "getTemplateId", "()I");
                return JNIEnv.CallIntMethod (Handle, id_getTemplateId);
            }
        }
    }
}
