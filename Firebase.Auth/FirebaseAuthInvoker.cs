/*
 * Concrete wrapper for Java FirebaseAuth handles that declares only a constructor and its own
 * _members table. ManagedPeerType therefore reports this invoker type, and every other member
 * comes from FirebaseAuth.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Firebase.Auth
{
    [global::Android.Runtime.Register("com/google/firebase/auth/FirebaseAuth", DoNotGenerateAcw = true)]
    internal class FirebaseAuthInvoker : FirebaseAuth
    {
        public FirebaseAuthInvoker(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        private static readonly JniPeerMembers _members = new XAPeerMembers("com/google/firebase/auth/FirebaseAuth", typeof(FirebaseAuthInvoker));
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
    }
}
