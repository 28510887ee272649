/*
 * Binds a Java provider class that has three void methods, each taking an Activity, so that Java
 * and managed code can call one another. Java reaches a managed subclass through Zza, Zzb or Zzc
 * via a cached delegate obtained from the handler named in each Register attribute. The n_ method
 * behind that delegate turns the instance and Activity handles into managed peers and then calls
 * the abstract member. Managed code holding a plain Java instance goes the other way through
 * FederatedAuthProviderInvoker. The invoker packs the Activity handle into a one-slot argument
 * buffer and calls the Java method by its signature. Neither direction returns a value.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Firebase.Auth
{
    [global::Android.Runtime.Register("com/google/firebase/auth/FederatedAuthProvider", DoNotGenerateAcw = true)]
    public abstract class FederatedAuthProvider : global::Java.Lang.Object
    {
        /// <summary>
        /// Stays null until GetZza_Landroid_app_Activity_Handler first runs, then holds the
        /// delegate reused for every later Java call to zza.
        /// </summary>
        static Delegate cb_zza_Landroid_app_Activity_;

        /// <summary>
        /// Bound to a Java method that takes an android.app.Activity and returns void; a managed
        /// subclass supplies the body.
        /// </summary>
        [global::Android.Runtime.Register("zza", "(Landroid/app/Activity;)V", "GetZza_Landroid_app_Activity_Handler")]
        public abstract void Zza(global::Android.App.Activity p0);

        /// <summary>
        /// Delegate cache for zzb, filled on first request by its handler in the same way as the
        /// zza cache.
        /// </summary>
        static Delegate cb_zzb_Landroid_app_Activity_;

        [global::Android.Runtime.Register("zzb", "(Landroid/app/Activity;)V", "GetZzb_Landroid_app_Activity_Handler")]
        public abstract void Zzb(global::Android.App.Activity p0);

        /// <summary>
        /// Delegate cache for zzc, filled on first request by its handler in the same way as the
        /// zza cache.
        /// </summary>
        static Delegate cb_zzc_Landroid_app_Activity_;

        [global::Android.Runtime.Register("zzc", "(Landroid/app/Activity;)V", "GetZzc_Landroid_app_Activity_Handler")]
        public abstract void Zzc(global::Android.App.Activity p0);

        /// <summary>
        /// JNI class reference for the provider class, read from _members; new hides the class_ref
        /// inherited from Java.Lang.Object.
        /// </summary>
        internal new static nint class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// Reports this type's Java class and managed type to the base peer as the level of the
        /// hierarchy it binds.
        /// </summary>
        protected override nint ThresholdClass
        {
            get
            {
                return class_ref;
            }
        }

        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps an existing Java object handle; transfer decides whether the peer takes over that
        /// reference.
        /// </summary>
        protected FederatedAuthProvider(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {

        }

        /// <summary>
        /// The delegate type has three pointers, for the JNI environment, the instance and the
        /// Activity, matching what JNI passes to a native method with one object argument.
        /// </summary>
        private static Delegate GetZza_Landroid_app_Activity_Handler()
        {
            if (cb_zza_Landroid_app_Activity_ == null)
                cb_zza_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_Zza_Landroid_app_Activity_);

            return cb_zza_Landroid_app_Activity_;
        }

        private static void n_Zza_Landroid_app_Activity_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            // DoNotTransfer on both lookups because JNI owns the incoming references for the
            // length of the callback.
            global::Firebase.Auth.FederatedAuthProvider __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.FederatedAuthProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity>(native_p0, JniHandleOwnership.DoNotTransfer);
            // Dispatches to the managed subclass's override; nothing is returned to Java.
            __this.Zza(p0);
        }

        /// <summary>
        /// Same pattern as the zza handler, differing only in the cache field and in calling Zzb.
        /// </summary>
        private static Delegate GetZzb_Landroid_app_Activity_Handler()
        {
            if (cb_zzb_Landroid_app_Activity_ == null)
                cb_zzb_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_Zzb_Landroid_app_Activity_);

            return cb_zzb_Landroid_app_Activity_;
        }

        private static void n_Zzb_Landroid_app_Activity_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Firebase.Auth.FederatedAuthProvider __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.FederatedAuthProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Zzb(p0);
        }

        /// <summary>
        /// Same pattern again, caching the delegate for zzc and calling Zzc.
        /// </summary>
        private static Delegate GetZzc_Landroid_app_Activity_Handler()
        {
            if (cb_zzc_Landroid_app_Activity_ == null)
                cb_zzc_Landroid_app_Activity_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_Zzc_Landroid_app_Activity_);

            return cb_zzc_Landroid_app_Activity_;
        }

        private static void n_Zzc_Landroid_app_Activity_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Firebase.Auth.FederatedAuthProvider __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.FederatedAuthProvider>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Zzc(p0);
        }

        /// <summary>
        /// Binds the Java class name to this abstract type for class_ref and the threshold members.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/google/firebase/auth/FederatedAuthProvider", typeof(FederatedAuthProvider));
    }

    /// <summary>
    /// Concrete subclass that can wrap a plain Java provider handle, forwarding each abstract
    /// method to Java.
    /// </summary>
    [global::Android.Runtime.Register("com/google/firebase/auth/FederatedAuthProvider", DoNotGenerateAcw = true)]
    internal class FederatedAuthProviderInvoker : FederatedAuthProvider
    {
        public FederatedAuthProviderInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        /// <summary>
        /// The invoker's own table, so ManagedPeerType reports FederatedAuthProviderInvoker.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/google/firebase/auth/FederatedAuthProvider", typeof(FederatedAuthProviderInvoker));

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        [global::Android.Runtime.Register("zza", "(Landroid/app/Activity;)V", "GetZza_Landroid_app_Activity_Handler")]
        public override unsafe void Zza(global::Android.App.Activity p0)
        {
            try
            {
                // The stackalloc buffer lives only for this call, so nothing has to be freed
                // afterwards.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                // A null Activity is sent as a null JNI reference and not rejected here.
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : p0.Handle);
                // The name plus signature string picks the Java method; the abstract invoke calls
                // the Java object's own implementation.
                _members.InstanceMethods.InvokeAbstractVoidMethod("zza.(Landroid/app/Activity;)V", this, __args);
            }
            finally
            {
                // Keeps the Activity peer alive until Java has returned, so its handle stays valid
                // during the call.
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Identical to Zza except that it targets the Java zzb method.
        /// </summary>
        [global::Android.Runtime.Register("zzb", "(Landroid/app/Activity;)V", "GetZzb_Landroid_app_Activity_Handler")]
        public override unsafe void Zzb(global::Android.App.Activity p0)
        {
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : p0.Handle);
                _members.InstanceMethods.InvokeAbstractVoidMethod("zzb.(Landroid/app/Activity;)V", this, __args);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Identical to Zza except that it targets the Java zzc method.
        /// </summary>
        [global::Android.Runtime.Register("zzc", "(Landroid/app/Activity;)V", "GetZzc_Landroid_app_Activity_Handler")]
        public override unsafe void Zzc(global::Android.App.Activity p0)
        {
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : p0.Handle);
                _members.InstanceMethods.InvokeAbstractVoidMethod("zzc.(Landroid/app/Activity;)V", this, __args);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }
    }
}
