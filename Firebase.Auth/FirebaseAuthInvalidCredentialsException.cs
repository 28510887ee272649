/*
 * Wraps the Java exception class so that a Java instance can be handled in .NET as this type,
 * which derives from FirebaseAuthException. class_ref and the threshold members point the base
 * peer at this exact Java class.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Firebase.Auth
{
    [global::Android.Runtime.Register("com/google/firebase/auth/FirebaseAuthInvalidCredentialsException", DoNotGenerateAcw = true)]
    public class FirebaseAuthInvalidCredentialsException : global::Firebase.Auth.FirebaseAuthException
    {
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
        /// The only constructor is protected and wraps an existing Java reference, so this type
        /// does not create a new Java exception itself.
        /// </summary>
        protected FirebaseAuthInvalidCredentialsException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        private static readonly JniPeerMembers _members = new XAPeerMembers("com/google/firebase/auth/FirebaseAuthInvalidCredentialsException", typeof(FirebaseAuthInvalidCredentialsException));
    }
}
