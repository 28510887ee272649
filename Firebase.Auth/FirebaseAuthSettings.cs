/*
 * Binds a Java settings class that has three void setters: two take a bool and one takes two
 * strings. A managed subclass receives Java calls through cached delegates whose n_ methods turn
 * the handles into managed values. FirebaseAuthSettingsInvoker sends managed calls to a plain Java
 * instance by packing the arguments and calling the method by its JNI signature. Strings need
 * explicit conversion in both directions. Incoming Java strings are copied into .NET strings.
 * Outgoing strings are created as local references that the invoker deletes after the call.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Firebase.Auth
{
    [global::Android.Runtime.Register("com/google/firebase/auth/FirebaseAuthSettings", DoNotGenerateAcw = true)]
    public abstract class FirebaseAuthSettings : global::Java.Lang.Object
    {
        /// <summary>
        /// Stays null until GetForceRecaptchaFlowForTesting_ZHandler first runs, then holds the
        /// delegate reused for later Java calls.
        /// </summary>
        static Delegate cb_forceRecaptchaFlowForTesting_Z;

        /// <summary>
        /// Bound to a Java method that takes a boolean and returns void; a managed subclass
        /// supplies the body.
        /// </summary>
        [global::Android.Runtime.Register("forceRecaptchaFlowForTesting", "(Z)V", "GetForceRecaptchaFlowForTesting_ZHandler")]
        public abstract void ForceRecaptchaFlowForTesting(bool p0);

        static Delegate cb_setAppVerificationDisabledForTesting_Z;

        [global::Android.Runtime.Register("setAppVerificationDisabledForTesting", "(Z)V", "GetSetAppVerificationDisabledForTesting_ZHandler")]
        public abstract void SetAppVerificationDisabledForTesting(bool p0);

        /// <summary>
        /// Delegate cache for the two-string setter, filled on first request by its handler.
        /// </summary>
        static Delegate cb_setAutoRetrievedSmsCodeForPhoneNumber_Ljava_lang_String_Ljava_lang_String_;

        /// <summary>
        /// Takes two java.lang.String arguments in the order the Java signature lists them.
        /// </summary>
        [global::Android.Runtime.Register("setAutoRetrievedSmsCodeForPhoneNumber", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetAutoRetrievedSmsCodeForPhoneNumber_Ljava_lang_String_Ljava_lang_String_Handler")]
        public abstract void SetAutoRetrievedSmsCodeForPhoneNumber(string p0, string p1);

        /// <summary>
        /// JNI class reference for the settings class, read from _members; new hides the inherited
        /// class_ref.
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
        /// Wraps an existing Java handle; transfer decides whether the peer owns that reference.
        /// </summary>
        protected FirebaseAuthSettings(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// The delegate takes the boolean directly as a value, so unlike the string setter the
        /// callback needs no conversion.
        /// </summary>
        private static Delegate GetForceRecaptchaFlowForTesting_ZHandler()
        {
            if (cb_forceRecaptchaFlowForTesting_Z == null)
                cb_forceRecaptchaFlowForTesting_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_ForceRecaptchaFlowForTesting_Z);
            return cb_forceRecaptchaFlowForTesting_Z;
        }

        private static void n_ForceRecaptchaFlowForTesting_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            // DoNotTransfer because the instance reference belongs to JNI during the callback.
            global::Firebase.Auth.FirebaseAuthSettings __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.FirebaseAuthSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.ForceRecaptchaFlowForTesting(p0);
        }

        private static Delegate GetSetAppVerificationDisabledForTesting_ZHandler()
        {
            if (cb_setAppVerificationDisabledForTesting_Z == null)
                cb_setAppVerificationDisabledForTesting_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>)n_SetAppVerificationDisabledForTesting_Z);
            return cb_setAppVerificationDisabledForTesting_Z;
        }

        private static void n_SetAppVerificationDisabledForTesting_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            global::Firebase.Auth.FirebaseAuthSettings __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.FirebaseAuthSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetAppVerificationDisabledForTesting(p0);
        }

        /// <summary>
        /// Builds the delegate for the two-string callback; all four arguments arrive as pointers,
        /// the two strings as Java references.
        /// </summary>
        private static Delegate GetSetAutoRetrievedSmsCodeForPhoneNumber_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_setAutoRetrievedSmsCodeForPhoneNumber_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_setAutoRetrievedSmsCodeForPhoneNumber_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>)n_SetAutoRetrievedSmsCodeForPhoneNumber_Ljava_lang_String_Ljava_lang_String_);
            return cb_setAutoRetrievedSmsCodeForPhoneNumber_Ljava_lang_String_Ljava_lang_String_;
        }

        private static void n_SetAutoRetrievedSmsCodeForPhoneNumber_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Firebase.Auth.FirebaseAuthSettings __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.FirebaseAuthSettings>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Each Java string is copied into a new .NET string; DoNotTransfer leaves the
            // references with JNI, so they are not deleted here.
            string p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.SetAutoRetrievedSmsCodeForPhoneNumber(p0, p1);
        }

        /// <summary>
        /// Binds the Java class name to this abstract type; class_ref and the threshold members
        /// read from it.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/google/firebase/auth/FirebaseAuthSettings", typeof(FirebaseAuthSettings));
    }

    /// <summary>
    /// Concrete subclass that can wrap a plain Java settings handle, forwarding each abstract
    /// setter to Java.
    /// </summary>
    [global::Android.Runtime.Register("com/google/firebase/auth/FirebaseAuthSettings", DoNotGenerateAcw = true)]
    internal class FirebaseAuthSettingsInvoker : FirebaseAuthSettings
    {
        public FirebaseAuthSettingsInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        /// <summary>
        /// The invoker's own table, so ManagedPeerType reports FirebaseAuthSettingsInvoker.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/google/firebase/auth/FirebaseAuthSettings", typeof(FirebaseAuthSettingsInvoker));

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

        [global::Android.Runtime.Register("forceRecaptchaFlowForTesting", "(Z)V", "GetForceRecaptchaFlowForTesting_ZHandler")]
        public override unsafe void ForceRecaptchaFlowForTesting(bool p0)
        {
            // The bool goes into the single slot as a plain value, with no handle to keep alive,
            // so there is no try/finally.
            global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
            __args[0] = new JniArgumentValue(p0);
            _members.InstanceMethods.InvokeAbstractVoidMethod("forceRecaptchaFlowForTesting.(Z)V", this, __args);
        }

        [global::Android.Runtime.Register("setAppVerificationDisabledForTesting", "(Z)V", "GetSetAppVerificationDisabledForTesting_ZHandler")]
        public override unsafe void SetAppVerificationDisabledForTesting(bool p0)
        {
            // Same packing as ForceRecaptchaFlowForTesting, for the other boolean setter.
            global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[1];
            __args[0] = new JniArgumentValue(p0);
            _members.InstanceMethods.InvokeAbstractVoidMethod("setAppVerificationDisabledForTesting.(Z)V", this, __args);
        }

        [global::Android.Runtime.Register("setAutoRetrievedSmsCodeForPhoneNumber", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetAutoRetrievedSmsCodeForPhoneNumber_Ljava_lang_String_Ljava_lang_String_Handler")]
        public override unsafe void SetAutoRetrievedSmsCodeForPhoneNumber(string p0, string p1)
        {
            // Each NewString creates a local Java string reference that this method owns until the
            // finally block deletes it.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                // Two slots, filled in the same order as the parameters in the Java signature.
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_p0);
                __args[1] = new JniArgumentValue(native_p1);
                _members.InstanceMethods.InvokeAbstractVoidMethod("setAutoRetrievedSmsCodeForPhoneNumber.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
            }
            finally
            {
                // Deleting both references in finally frees them even if the Java call throws, so
                // repeated calls do not fill the local reference table.
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }
    }
}
