/*
 * Exposes a Java credential class to .NET as an abstract managed peer and lets calls travel in
 * both directions. When Java calls getProvider, getSignInMethod or zza on an object backed by a
 * managed subclass, the runtime gets a delegate from the handler method named in that member's
 * Register attribute. The n_ method inside that delegate finds the managed instance for the
 * incoming handle and converts its result back to a JNI value. When managed code holds a plain
 * Java instance, AuthCredentialInvoker stands in for it and forwards each member to the Java
 * method with the matching signature.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Firebase.Auth
{
    [global::Android.Runtime.Register("com/google/firebase/auth/AuthCredential", DoNotGenerateAcw = true)]
    public abstract class AuthCredential : global::Android.Gms.Common.Internal.SafeParcel.AbstractSafeParcelable
    {
        /// <summary>
        /// Stays null until GetGetProviderHandler first runs, then holds the single delegate reused
        /// for every later Java call to getProvider.
        /// </summary>
        static Delegate cb_getProvider;

        /// <summary>
        /// Abstract, so a managed subclass supplies the value; the Register attribute binds it to
        /// the Java getter with no arguments that returns a java.lang.String.
        /// </summary>
        public abstract string Provider
        {
            [global::Android.Runtime.Register("getProvider", "()Ljava/lang/String;", "GetGetProviderHandler")]
            get;
        }

        static Delegate cb_getSignInMethod;

        /// <summary>
        /// Bound the same way as Provider, to the Java getSignInMethod with no arguments that
        /// returns a java.lang.String.
        /// </summary>
        public abstract string SignInMethod
        {
            [global::Android.Runtime.Register("getSignInMethod", "()Ljava/lang/String;", "GetGetSignInMethodHandler")]
            get;
        }

        static Delegate cb_zza;

        /// <summary>
        /// Only the JNI shape is fixed here: no arguments and an AuthCredential result, which n_Zza
        /// hands back to Java as a local reference.
        /// </summary>
        [global::Android.Runtime.Register("zza", "()Lcom/google/firebase/auth/AuthCredential;", "GetZzaHandler")]
        public abstract global::Firebase.Auth.AuthCredential Zza();

        /// <summary>
        /// JNI class reference resolved through this type's _members table; new hides the parent's
        /// class_ref, so code in this class refers to the credential class and not the parent
        /// class.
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
        /// ThresholdClass and ThresholdType tell the base peer which Java class and managed type
        /// this level of the hierarchy binds.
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
        /// Wraps an existing Java object; transfer states whether the new peer takes over the given
        /// reference or leaves it with the caller.
        /// </summary>
        protected AuthCredential(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        private static Delegate GetGetProviderHandler()
        {
            if (cb_getProvider == null)
                cb_getProvider = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetProvider);
            return cb_getProvider;
        }

        private static IntPtr n_GetProvider(IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer because the handle belongs to the JNI caller; the lookup returns the
            // existing managed peer instead of taking ownership.
            global::Firebase.Auth.AuthCredential __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.AuthCredential>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Converts the managed string into a new Java string reference that is returned to the
            // Java caller.
            return JNIEnv.NewString(__this.Provider);
        }

        private static Delegate GetGetSignInMethodHandler()
        {
            if (cb_getSignInMethod == null)
                cb_getSignInMethod = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetSignInMethod);
            return cb_getSignInMethod;
        }

        private static IntPtr n_GetSignInMethod(IntPtr jnienv, IntPtr native__this)
        {
            global::Firebase.Auth.AuthCredential __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.AuthCredential>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.SignInMethod);
        }

        private static Delegate GetZzaHandler()
        {
            if (cb_zza == null)
                cb_zza = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_Zza);
            return cb_zza;
        }

        /// <summary>
        /// Same lookup as n_GetProvider, but the result is an object, so it is returned as a JNI
        /// reference and not as a string.
        /// </summary>
        private static IntPtr n_Zza(IntPtr jnienv, IntPtr native__this)
        {
            global::Firebase.Auth.AuthCredential __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.AuthCredential>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle turns the returned managed peer into a local reference that Java
            // receives as the method's return value.
            return JNIEnv.ToLocalJniHandle(__this.Zza());
        }

        /// <summary>
        /// Binds the Java class name to this managed type; class_ref, JniPeerMembers and
        /// ThresholdType all read from this one table.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/google/firebase/auth/AuthCredential", typeof(AuthCredential));
    }

    /// <summary>
    /// Concrete subclass that can wrap a Java AuthCredential handle directly, implementing each
    /// abstract member by calling the Java method with the same signature.
    /// </summary>
    [global::Android.Runtime.Register("com/google/firebase/auth/AuthCredential", DoNotGenerateAcw = true)]
    internal class AuthCredentialInvoker : AuthCredential
    {
        public AuthCredentialInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        /// <summary>
        /// A separate table keyed to the invoker, so ManagedPeerType reports AuthCredentialInvoker
        /// and not the abstract base.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/google/firebase/auth/AuthCredential", typeof(AuthCredentialInvoker));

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

        public override unsafe string Provider
        {
            [global::Android.Runtime.Register("getProvider", "()Ljava/lang/String;", "GetGetProviderHandler")]
            get
            {
                // The Java method takes no arguments, so a null argument pointer is passed.
                global::Java.Interop.JniArgumentValue* __args = null;
                // TransferLocalRef hands the returned local reference to GetString, which releases
                // it after copying the characters into a .NET string.
                return JNIEnv.GetString(_members.InstanceMethods.InvokeAbstractObjectMethod("getProvider.()Ljava/lang/String;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public override unsafe string SignInMethod
        {
            [global::Android.Runtime.Register("getSignInMethod", "()Ljava/lang/String;", "GetGetSignInMethodHandler")]
            get
            {
                global::Java.Interop.JniArgumentValue* __args = null;
                return JNIEnv.GetString(_members.InstanceMethods.InvokeAbstractObjectMethod("getSignInMethod.()Ljava/lang/String;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [global::Android.Runtime.Register("zza", "()Lcom/google/firebase/auth/AuthCredential;", "GetZzaHandler")]
        public override unsafe global::Firebase.Auth.AuthCredential Zza()
        {
            global::Java.Interop.JniArgumentValue* __args = null;
            // Same ownership rule as the string getters: GetObject takes over the returned local
            // reference and yields the managed peer for it.
            return global::Java.Lang.Object.GetObject<global::Firebase.Auth.AuthCredential>(_members.InstanceMethods.InvokeAbstractObjectMethod("zza.()Lcom/google/firebase/auth/AuthCredential;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
        }

        [global::Android.Runtime.Register("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
        public override unsafe void WriteToParcel(global::Android.OS.Parcel p0, global::Android.OS.ParcelableWriteFlags p1)
        {
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                // A null parcel is sent to Java as a null reference and not rejected here; the
                // flags go across as their int value.
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue((int)p1);
                _members.InstanceMethods.InvokeAbstractVoidMethod("writeToParcel.(Landroid/os/Parcel;I)V", this, __args);
            }
            finally
            {
                // Keeps p0 reachable until the Java call has returned, so collection cannot
                // release its handle while Java still uses it.
                GC.KeepAlive(p0);
            }
        }
    }
}
