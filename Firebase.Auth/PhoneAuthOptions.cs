/*
 * Wraps the Java PhoneAuthOptions class and its nested Builder so managed code can call them
 * through JNI. A caller gets a Builder from one of the static NewBuilder calls and chains setters.
 * Each setter passes its arguments to the Java builder and wraps the Builder that Java returns.
 * The caller then calls Build to get a PhoneAuthOptions. The Zza to Zzk accessors on that result
 * call the Java methods of the same names and turn each returned reference or boolean into a
 * managed value. Each type keeps its own static peer-members table, and each method names its Java
 * target by a method name joined to its JNI signature.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Firebase.Auth;

/// <summary>
/// DoNotGenerateAcw means no Java callable wrapper is produced for this type, so instances only
/// wrap objects that already exist on the Java side.
/// </summary>
[global::Android.Runtime.Register("com/google/firebase/auth/PhoneAuthOptions", DoNotGenerateAcw = true)]
public sealed class PhoneAuthOptions : global::Java.Lang.Object {
	/// <summary>
	/// JNI handle of the Java class, read from the shared peer-members table rather than looked up
	/// separately.
	/// </summary>
	internal static IntPtr class_ref {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	/// <summary>
	/// Gives the base Java.Lang.Object this type's members table, so base-class invocations resolve
	/// against this Java class.
	/// </summary>
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// ThresholdClass and ThresholdType both come from the same _members entry, so the Java class
	/// and the managed type they report stay in step.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Wraps an existing Java reference; transfer says how the JNI reference is owned from here on.
	/// It is internal, so outside callers obtain instances from Build or from GetObject.
	/// </summary>
	internal PhoneAuthOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	[global::Android.Runtime.Register ("newBuilder", "()Lcom/google/firebase/auth/PhoneAuthOptions$Builder;", "")]
	public static unsafe global::Firebase.Auth.PhoneAuthOptions.Builder? NewBuilder ()
	{
		// The id is the Java method name and its JNI signature joined by a dot: here no parameters
		// and a Builder object as result.
		const string __id = "newBuilder.()Lcom/google/firebase/auth/PhoneAuthOptions$Builder;";
		// Static call with a null argument pointer because the Java method takes no arguments.
		JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, null);
		// TransferLocalRef hands ownership of the returned local reference to the wrapper, so no
		// explicit delete is needed; a zero handle yields null, hence the nullable return.
		return global::Java.Lang.Object.GetObject<global::Firebase.Auth.PhoneAuthOptions.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[global::Android.Runtime.Register ("newBuilder", "(Lcom/google/firebase/auth/FirebaseAuth;)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;", "")]
	public static unsafe global::Firebase.Auth.PhoneAuthOptions.Builder? NewBuilder (global::Firebase.Auth.FirebaseAuth p0)
	{
		const string __id = "newBuilder.(Lcom/google/firebase/auth/FirebaseAuth;)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;";
		try {
			// One JniArgumentValue slot per Java parameter, allocated on the stack, so nothing has
			// to be freed afterwards.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null FirebaseAuth is sent as a zero handle, which Java receives as null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
			JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Firebase.Auth.PhoneAuthOptions.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps p0 reachable until the Java call has returned, so a finalizer cannot release
			// its handle while Java is still using it.
			GC.KeepAlive (p0);
		}
	}

	[global::Android.Runtime.Register ("zza", "()Landroid/app/Activity;", "")]
	public unsafe global::Android.App.Activity? Zza ()
	{
		const string __id = "zza.()Landroid/app/Activity;";
		// Non-virtual call into this class's own zza; because the class is sealed, no managed
		// override can intervene. A null Java result becomes null.
		JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return global::Java.Lang.Object.GetObject<global::Android.App.Activity> (__result.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[global::Android.Runtime.Register ("zzb", "()Lcom/google/firebase/auth/FirebaseAuth;", "")]
	public unsafe global::Firebase.Auth.FirebaseAuth Zzb ()
	{
		const string __id = "zzb.()Lcom/google/firebase/auth/FirebaseAuth;";
		// Same pattern as Zza, with the result wrapped as FirebaseAuth.
		JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return global::Java.Lang.Object.GetObject<global::Firebase.Auth.FirebaseAuth> (__result.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[global::Android.Runtime.Register ("zzc", "()Lcom/google/firebase/auth/MultiFactorSession;", "")]
	public unsafe global::Firebase.Auth.MultiFactorSession? Zzc ()
	{
		const string __id = "zzc.()Lcom/google/firebase/auth/MultiFactorSession;";
		JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return global::Java.Lang.Object.GetObject<global::Firebase.Auth.MultiFactorSession> (__result.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[global::Android.Runtime.Register ("zzd", "()Lcom/google/firebase/auth/PhoneAuthProvider$ForceResendingToken;", "")]
	public unsafe global::Firebase.Auth.PhoneAuthProvider.ForceResendingToken? Zzd ()
	{
		const string __id = "zzd.()Lcom/google/firebase/auth/PhoneAuthProvider$ForceResendingToken;";
		// The returned Java object is wrapped as the nested ForceResendingToken type.
		JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return global::Java.Lang.Object.GetObject<global::Firebase.Auth.PhoneAuthProvider.ForceResendingToken> (__result.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[global::Android.Runtime.Register ("zze", "()Lcom/google/firebase/auth/PhoneAuthProvider$OnVerificationStateChangedCallbacks;", "")]
	public unsafe global::Firebase.Auth.PhoneAuthProvider.OnVerificationStateChangedCallbacks? Zze ()
	{
		const string __id = "zze.()Lcom/google/firebase/auth/PhoneAuthProvider$OnVerificationStateChangedCallbacks;";
		// The callbacks object comes back wrapped as the nested
		// OnVerificationStateChangedCallbacks type.
		JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return global::Java.Lang.Object.GetObject<global::Firebase.Auth.PhoneAuthProvider.OnVerificationStateChangedCallbacks> (__result.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[global::Android.Runtime.Register ("zzf", "()Lcom/google/firebase/auth/PhoneMultiFactorInfo;", "")]
	public unsafe global::Firebase.Auth.PhoneMultiFactorInfo? Zzf ()
	{
		const string __id = "zzf.()Lcom/google/firebase/auth/PhoneMultiFactorInfo;";
		JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return global::Java.Lang.Object.GetObject<global::Firebase.Auth.PhoneMultiFactorInfo> (__result.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[global::Android.Runtime.Register ("zzg", "()Ljava/lang/Long;", "")]
	public unsafe global::Java.Lang.Long? Zzg ()
	{
		const string __id = "zzg.()Ljava/lang/Long;";
		// The value arrives as a boxed java.lang.Long, so a null Java reference gives null rather
		// than zero.
		JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (__result.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[global::Android.Runtime.Register ("zzh", "()Ljava/lang/String;", "")]
	public unsafe string? Zzh ()
	{
		const string __id = "zzh.()Ljava/lang/String;";
		JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		// GetString copies the Java string into a managed string and takes care of the local
		// reference; a null reference gives null.
		return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[global::Android.Runtime.Register ("zzi", "()Ljava/util/concurrent/Executor;", "")]
	public unsafe global::Java.Util.Concurrent.IExecutor? Zzi ()
	{
		const string __id = "zzi.()Ljava/util/concurrent/Executor;";
		// Executor is a Java interface, so the result is wrapped through IExecutor rather than a
		// class wrapper.
		JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
		return global::Java.Lang.Object.GetObject<global::Java.Util.Concurrent.IExecutor> (__result.Handle, JniHandleOwnership.TransferLocalRef);
	}

	[global::Android.Runtime.Register ("zzj", "()Z", "")]
	public unsafe bool Zzj ()
	{
		// Signature ()Z means no parameters and a boolean result.
		const string __id = "zzj.()Z";
		// A primitive result is returned directly and leaves no JNI reference to release, unlike
		// the object getters.
		bool __result = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		return __result;
	}

	[global::Android.Runtime.Register ("zzk", "()Z", "")]
	public unsafe bool Zzk ()
	{
		const string __id = "zzk.()Z";
		// Same shape as Zzj, calling the Java zzk method instead.
		bool __result = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
		return __result;
	}

	/// <summary>
	/// The table is keyed by the JNI class name and tied to the managed type, and every method and
	/// property above goes through it. As a static readonly field, it is set by the type
	/// initializer before any member above can run, even though it is declared last.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/firebase/auth/PhoneAuthOptions", typeof (PhoneAuthOptions));

	/// <summary>
	/// Each setter forwards to the Java builder and returns the Builder the Java call gives back,
	/// so calls can be chained and finished with Build.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/firebase/auth/PhoneAuthOptions$Builder", DoNotGenerateAcw = true)]
	public sealed class Builder : global::Java.Lang.Object {
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java builder reference; like the outer constructor, it is reached
		/// through NewBuilder or GetObject.
		/// </summary>
		internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register ("build", "()Lcom/google/firebase/auth/PhoneAuthOptions;", "")]
		public unsafe global::Firebase.Auth.PhoneAuthOptions Build ()
		{
			const string __id = "build.()Lcom/google/firebase/auth/PhoneAuthOptions;";
			// InvokeAbstractObjectMethod dispatches virtually through JNI, so the Java object's
			// own build implementation runs.
			JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			// The trailing ! only silences the nullable warning and adds no runtime check.
			return global::Java.Lang.Object.GetObject<global::Firebase.Auth.PhoneAuthOptions> (__result.Handle, JniHandleOwnership.TransferLocalRef) !;
		}

		[global::Android.Runtime.Register ("requireSmsValidation", "(Z)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;", "")]
		public unsafe global::Firebase.Auth.PhoneAuthOptions.Builder RequireSmsValidation (bool p0)
		{
			const string __id = "requireSmsValidation.(Z)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The bool crosses as a JNI boolean; there is no reference to keep alive or release.
			__args [0] = new JniArgumentValue (p0);
			JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			return global::Java.Lang.Object.GetObject<global::Firebase.Auth.PhoneAuthOptions.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef) !;
		}

		[global::Android.Runtime.Register ("setActivity", "(Landroid/app/Activity;)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;", "")]
		public unsafe global::Firebase.Auth.PhoneAuthOptions.Builder SetActivity (global::Android.App.Activity p0)
		{
			const string __id = "setActivity.(Landroid/app/Activity;)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null Activity is passed as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Firebase.Auth.PhoneAuthOptions.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef) !;
			} finally {
				// Keeps the Activity wrapper alive until Java has returned from setActivity.
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("setCallbacks", "(Lcom/google/firebase/auth/PhoneAuthProvider$OnVerificationStateChangedCallbacks;)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;", "")]
		public unsafe global::Firebase.Auth.PhoneAuthOptions.Builder SetCallbacks (global::Firebase.Auth.PhoneAuthProvider.OnVerificationStateChangedCallbacks p0)
		{
			const string __id = "setCallbacks.(Lcom/google/firebase/auth/PhoneAuthProvider$OnVerificationStateChangedCallbacks;)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null callbacks object reaches Java as a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Firebase.Auth.PhoneAuthOptions.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef) !;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("setForceResendingToken", "(Lcom/google/firebase/auth/PhoneAuthProvider$ForceResendingToken;)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;", "")]
		public unsafe global::Firebase.Auth.PhoneAuthOptions.Builder SetForceResendingToken (global::Firebase.Auth.PhoneAuthProvider.ForceResendingToken p0)
		{
			const string __id = "setForceResendingToken.(Lcom/google/firebase/auth/PhoneAuthProvider$ForceResendingToken;)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null token reaches Java as a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Firebase.Auth.PhoneAuthOptions.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef) !;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("setMultiFactorHint", "(Lcom/google/firebase/auth/PhoneMultiFactorInfo;)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;", "")]
		public unsafe global::Firebase.Auth.PhoneAuthOptions.Builder SetMultiFactorHint (global::Firebase.Auth.PhoneMultiFactorInfo? p0)
		{
			const string __id = "setMultiFactorHint.(Lcom/google/firebase/auth/PhoneMultiFactorInfo;)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// p0 is declared nullable here, and null is passed to Java as a zero handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Firebase.Auth.PhoneAuthOptions.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef) !;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("setMultiFactorSession", "(Lcom/google/firebase/auth/MultiFactorSession;)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;", "")]
		public unsafe global::Firebase.Auth.PhoneAuthOptions.Builder SetMultiFactorSession (global::Firebase.Auth.MultiFactorSession? p0)
		{
			const string __id = "setMultiFactorSession.(Lcom/google/firebase/auth/MultiFactorSession;)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The nullable session is passed the same way as the multi-factor hint.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Firebase.Auth.PhoneAuthOptions.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef) !;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		[global::Android.Runtime.Register ("setPhoneNumber", "(Ljava/lang/String;)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;", "")]
		public unsafe global::Firebase.Auth.PhoneAuthOptions.Builder SetPhoneNumber (string p0)
		{
			const string __id = "setPhoneNumber.(Ljava/lang/String;)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;";
			// Creates a new Java string local reference from the managed string; this method owns
			// it and must release it.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Firebase.Auth.PhoneAuthOptions.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef) !;
			} finally {
				// The delete runs in finally, so the local string reference is freed even when the
				// Java call throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[global::Android.Runtime.Register ("setTimeout", "(Ljava/lang/Long;Ljava/util/concurrent/TimeUnit;)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;", "")]
		public unsafe global::Firebase.Auth.PhoneAuthOptions.Builder SetTimeout (global::Java.Lang.Long p0, global::Java.Util.Concurrent.TimeUnit? p1)
		{
			const string __id = "setTimeout.(Ljava/lang/Long;Ljava/util/concurrent/TimeUnit;)Lcom/google/firebase/auth/PhoneAuthOptions$Builder;";
			try {
				// Two slots, one per Java parameter: for SetTimeout(amount, unit), slot 0 holds
				// the boxed Long's handle and slot 1 the TimeUnit's.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : p1.Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Firebase.Auth.PhoneAuthOptions.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef) !;
			} finally {
				// Both wrappers are kept alive until the call returns, because only their raw
				// handles were placed in the argument slots.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// The Builder keeps its own table, keyed by the nested Java class name, separate from the
		/// outer class's table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/firebase/auth/PhoneAuthOptions$Builder", typeof (PhoneAuthOptions.Builder));
	}
}
