// Stand-in for the rest of the Firebase.Auth binding that 001 names (compiled into 001): the types its
// signatures use. No Firebase package is served here.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Firebase.Auth
{
	[Register ("com/google/firebase/auth/FirebaseUserMetadata", DoNotGenerateAcw = true)]
	public interface IFirebaseUserMetadata : Android.OS.IParcelable
	{
		long CreationTimestamp { get; }
		long LastSignInTimestamp { get; }
	}

	[Register ("com/google/firebase/auth/UserInfo", DoNotGenerateAcw = true)]
	public interface IUserInfo : IJavaObject
	{
		string DisplayName { get; }
		string Email { get; }
		bool IsEmailVerified { get; }
		string PhoneNumber { get; }
		Android.Net.Uri PhotoUrl { get; }
		string ProviderId { get; }
		string Uid { get; }
	}

	[Register ("com/google/firebase/auth/FirebaseAuth", DoNotGenerateAcw = true)]
	public abstract class FirebaseAuth : Java.Lang.Object
	{
		protected FirebaseAuth (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("com/google/firebase/auth/FirebaseAuthException")]
	public class FirebaseAuthException : Firebase.FirebaseException
	{
		protected FirebaseAuthException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public string ErrorCode => Java.Interop.JavaSide.State (Handle)?.Fields.GetValueOrDefault ("errorCode") as string;
	}

	[Register ("com/google/firebase/auth/PhoneAuthCredential")]
	public class PhoneAuthCredential : AuthCredential
	{
		protected PhoneAuthCredential (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public override string Provider => "phone";
		public override string SignInMethod => "phone";
		public override AuthCredential Zza () => this;
	}

	[Register ("com/google/firebase/auth/MultiFactorInfo")]
	public abstract class MultiFactorInfo : Android.Gms.Common.Internal.SafeParcel.AbstractSafeParcelable
	{
		protected MultiFactorInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("com/google/firebase/auth/PhoneMultiFactorInfo")]
	public class PhoneMultiFactorInfo : MultiFactorInfo
	{
		protected PhoneMultiFactorInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("com/google/firebase/auth/MultiFactorSession")]
	public abstract class MultiFactorSession : Android.Gms.Common.Internal.SafeParcel.AbstractSafeParcelable
	{
		protected MultiFactorSession (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
