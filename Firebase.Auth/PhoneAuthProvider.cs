/*
 * Exposes the Java phone-number sign-in provider to managed code and lets managed subclasses
 * receive its verification events. Outbound calls turn managed arguments into JNI values, invoke
 * the Java method through the shared _members table, and wrap any returned reference as a managed
 * peer. Inbound calls run the other way: Java invokes an n_ handler, found through the connector
 * named in a Register attribute, which looks up the managed peer and calls its virtual method. A
 * caller gets a provider from Instance or GetInstance and passes an
 * OnVerificationStateChangedCallbacks subclass to VerifyPhoneNumber. OnCodeSent delivers a
 * verification id and a ForceResendingToken: the id feeds GetCredential with a code, and the token
 * fits the last parameter of the six-argument VerifyPhoneNumber.
 */
using System;
using Android.Runtime;
using Android.App;
using Java.Interop;
using Java.Util.Concurrent;

namespace Firebase.Auth
{
    /// <summary>
    /// Managed peer for the Java class named in Register. Every JNI lookup below resolves against
    /// that class through _members, so the class name and each name.signature string must match the
    /// Java library exactly, or the lookup fails at run time.
    /// </summary>
    [Register("com/google/firebase/auth/PhoneAuthProvider", DoNotGenerateAcw = true)]
    public class PhoneAuthProvider : Java.Lang.Object
	{
		/// <summary>
		/// Raw JNI class handle. It hides the base member of the same name, so code that asks this
		/// type for its class gets the PhoneAuthProvider class rather than java.lang.Object.
		/// </summary>
		internal new static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this class's own table, so the base type's JNI helpers look members up on
		/// PhoneAuthProvider instead of on java.lang.Object.
		/// </summary>
		public override Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this binding stands for. The base compares them with an instance's runtime
		/// type to choose between virtual and non-virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference, and transfer decides whether the new peer takes
		/// ownership of that reference. GetObject relies on this constructor when it needs a peer
		/// for a handle returned from Java.
		/// </summary>
		protected PhoneAuthProvider(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {}


		/// <summary>
		/// Nothing is cached on the managed side, so every read of this property calls the
		/// no-argument static getInstance across JNI.
		/// </summary>
		public static unsafe PhoneAuthProvider Instance {
			[Register("getInstance", "()Lcom/google/firebase/auth/PhoneAuthProvider;", "")]
			get {
				const string __id = "getInstance.()Lcom/google/firebase/auth/PhoneAuthProvider;";
				try {
					// A static call with no parameters, so null is passed where an argument array
					// would go.
					var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
					// TransferLocalRef hands the call's local reference to the wrapper, which
					// releases it after finding or creating the peer. Without this, each read
					// would leave a local reference in the current JNI frame.
					return global::Java.Lang.Object.GetObject<PhoneAuthProvider>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.auth']/class[@name='PhoneAuthProvider']/method[@name='getCredential' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register("getCredential", "(Ljava/lang/String;Ljava/lang/String;)Lcom/google/firebase/auth/PhoneAuthCredential;", "")]
		public static unsafe PhoneAuthCredential GetCredential(string verificationId, string smsCode)
		{
			// Both strings become Java local references before the call. The finally block frees
			// them even when the Java call throws. Example: GetCredential("id", "123456") creates
			// two references, passes them in slots 0 and 1 in signature order, and then deletes
			// both.
			IntPtr native_verificationId = JNIEnv.NewString(verificationId);
			IntPtr native_smsCode = JNIEnv.NewString(smsCode);
			try {
				// The argument array lives on the stack for this call only. Slot order must match
				// the parameter order in the signature string, because JNI reads the slots by
				// position.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args[0] = new JniArgumentValue(native_verificationId);
				__args[1] = new JniArgumentValue(native_smsCode);
				var __rm = _members.StaticMethods.InvokeObjectMethod("getCredential.(Ljava/lang/String;Ljava/lang/String;)Lcom/google/firebase/auth/PhoneAuthCredential;", __args);
				return global::Java.Lang.Object.GetObject<PhoneAuthCredential>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			finally {
				JNIEnv.DeleteLocalRef(native_verificationId);
				JNIEnv.DeleteLocalRef(native_smsCode);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.auth']/class[@name='PhoneAuthProvider']/method[@name='getInstance' and count(parameter)=1 and parameter[1][@type='com.google.firebase.auth.FirebaseAuth']]"
		[Register("getInstance", "(Lcom/google/firebase/auth/FirebaseAuth;)Lcom/google/firebase/auth/PhoneAuthProvider;", "")]
		public static unsafe PhoneAuthProvider GetInstance(FirebaseAuth firebaseAuth)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null FirebaseAuth becomes IntPtr.Zero, which is a Java null. There is no
				// managed check here.
				__args [0] = new JniArgumentValue (firebaseAuth == null ? IntPtr.Zero : firebaseAuth.Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getInstance.(Lcom/google/firebase/auth/FirebaseAuth;)Lcom/google/firebase/auth/PhoneAuthProvider;", __args);
				return global::Java.Lang.Object.GetObject<PhoneAuthProvider> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// KeepAlive holds firebaseAuth reachable until the Java call returns. Otherwise
				// the collector could finalize the peer after its Handle was read and release the
				// Java object while the call is still using it.
				global::System.GC.KeepAlive (firebaseAuth);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.auth']/class[@name='PhoneAuthProvider']/method[@name='verifyPhoneNumber' and count(parameter)=1 and parameter[1][@type='com.google.firebase.auth.PhoneAuthOptions']]"
		[Register("verifyPhoneNumber", "(Lcom/google/firebase/auth/PhoneAuthOptions;)V", "")]
		public static unsafe void VerifyPhoneNumber (PhoneAuthOptions options)
		{
			// This overload is static and void, so the managed side gets no result from the call
			// itself. The options peer is kept alive in finally for the length of the call.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (options == null ? IntPtr.Zero : options.Handle);
				_members.StaticMethods.InvokeVoidMethod ("verifyPhoneNumber.(Lcom/google/firebase/auth/PhoneAuthOptions;)V", __args);
			} finally {
				global::System.GC.KeepAlive (options);
			}
		}

		/// <summary>
		/// Cache for the marshalling delegate that lets Java reach the managed five-argument
		/// VerifyPhoneNumber. It stays null until the handler method below first runs.
		/// </summary>
		static Delegate cb_verifyPhoneNumber_Ljava_lang_String_JLjava_util_concurrent_TimeUnit_Landroid_app_Activity_Lcom_google_firebase_auth_PhoneAuthProvider_OnVerificationStateChangedCallbacks_;
#pragma warning disable 0169
		/// <summary>
		/// Named by the connector string in the five-argument Register attribute. The runtime calls
		/// it when registering native methods for a managed subclass. CreateDelegate wraps the n_
		/// method in the runtime's exception handling for calls that come from Java.
		/// </summary>
		static Delegate GetVerifyPhoneNumber_Ljava_lang_String_JLjava_util_concurrent_TimeUnit_Landroid_app_Activity_Lcom_google_firebase_auth_PhoneAuthProvider_OnVerificationStateChangedCallbacks_Handler ()
		{
			// The delegate is created on first request and then reused. The letters of the cast
			// type follow the n_ signature: env and this pointers (PP), then phoneNumber (L),
			// timeout (J, a long), then unit, activity and callbacks (LLL), returning void (V).
			if (cb_verifyPhoneNumber_Ljava_lang_String_JLjava_util_concurrent_TimeUnit_Landroid_app_Activity_Lcom_google_firebase_auth_PhoneAuthProvider_OnVerificationStateChangedCallbacks_ == null)
				cb_verifyPhoneNumber_Ljava_lang_String_JLjava_util_concurrent_TimeUnit_Landroid_app_Activity_Lcom_google_firebase_auth_PhoneAuthProvider_OnVerificationStateChangedCallbacks_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJLLL_V) n_VerifyPhoneNumber_Ljava_lang_String_JLjava_util_concurrent_TimeUnit_Landroid_app_Activity_Lcom_google_firebase_auth_PhoneAuthProvider_OnVerificationStateChangedCallbacks_);
			return cb_verifyPhoneNumber_Ljava_lang_String_JLjava_util_concurrent_TimeUnit_Landroid_app_Activity_Lcom_google_firebase_auth_PhoneAuthProvider_OnVerificationStateChangedCallbacks_;
		}

		/// <summary>
		/// Entry point for Java calls to verifyPhoneNumber on a managed subclass. Every argument is
		/// looked up with DoNotTransfer because the references belong to the Java caller's frame,
		/// and deleting them here would free handles the caller still owns.
		/// </summary>
		static void n_VerifyPhoneNumber_Ljava_lang_String_JLjava_util_concurrent_TimeUnit_Landroid_app_Activity_Lcom_google_firebase_auth_PhoneAuthProvider_OnVerificationStateChangedCallbacks_ (IntPtr jnienv, IntPtr native__this, IntPtr native_phoneNumber, long timeout, IntPtr native_unit, IntPtr native_activity, IntPtr native_callbacks)
		{
			PhoneAuthProvider __this = global::Java.Lang.Object.GetObject<PhoneAuthProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a managed string. timeout needs no conversion,
			// because a jlong already is a C# long.
			string phoneNumber = JNIEnv.GetString (native_phoneNumber, JniHandleOwnership.DoNotTransfer);
			TimeUnit unit = global::Java.Lang.Object.GetObject<TimeUnit> (native_unit, JniHandleOwnership.DoNotTransfer);
			Activity activity = global::Java.Lang.Object.GetObject<Activity> (native_activity, JniHandleOwnership.DoNotTransfer);
			PhoneAuthProvider.OnVerificationStateChangedCallbacks callbacks = global::Java.Lang.Object.GetObject<PhoneAuthProvider.OnVerificationStateChangedCallbacks> (native_callbacks, JniHandleOwnership.DoNotTransfer);
			// The call is virtual, so it reaches the subclass override rather than this class's
			// body.
			__this.VerifyPhoneNumber (phoneNumber, timeout, unit, activity, callbacks);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.auth']/class[@name='PhoneAuthProvider']/method[@name='verifyPhoneNumber' and count(parameter)=5 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long'] and parameter[3][@type='java.util.concurrent.TimeUnit'] and parameter[4][@type='android.app.Activity'] and parameter[5][@type='com.google.firebase.auth.PhoneAuthProvider.OnVerificationStateChangedCallbacks']]"
		[Register("verifyPhoneNumber", "(Ljava/lang/String;JLjava/util/concurrent/TimeUnit;Landroid/app/Activity;Lcom/google/firebase/auth/PhoneAuthProvider$OnVerificationStateChangedCallbacks;)V", "GetVerifyPhoneNumber_Ljava_lang_String_JLjava_util_concurrent_TimeUnit_Landroid_app_Activity_Lcom_google_firebase_auth_PhoneAuthProvider_OnVerificationStateChangedCallbacks_Handler")]
		public virtual unsafe void VerifyPhoneNumber (string phoneNumber, long timeout, global::Java.Util.Concurrent.TimeUnit unit, global::Android.App.Activity activity, global::Firebase.Auth.PhoneAuthProvider.OnVerificationStateChangedCallbacks callbacks)
		{
			// Only the string needs a new local reference. The object arguments reuse their peers'
			// existing handles, and a null becomes IntPtr.Zero. Example: timeout 60 with a seconds
			// TimeUnit crosses as the long 60 in slot 1 and the unit's handle in slot 2.
			IntPtr native_phoneNumber = JNIEnv.NewString (phoneNumber);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_phoneNumber);
				__args [1] = new JniArgumentValue (timeout);
				__args [2] = new JniArgumentValue ((unit == null) ? IntPtr.Zero : unit.Handle);
				__args [3] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : activity.Handle);
				__args [4] = new JniArgumentValue (callbacks == null ? IntPtr.Zero : callbacks.Handle);
				// InvokeVirtualVoidMethod picks non-virtual dispatch when this is a managed
				// subclass. An override that calls base therefore reaches the Java implementation,
				// instead of looping back into itself through the n_ handler.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("verifyPhoneNumber.(Ljava/lang/String;JLjava/util/concurrent/TimeUnit;Landroid/app/Activity;Lcom/google/firebase/auth/PhoneAuthProvider$OnVerificationStateChangedCallbacks;)V", this, __args);
			} finally {
				// Freeing in finally means the phone-number reference is released even when the
				// Java call throws. The KeepAlive calls stop the three peers from being collected
				// while Java still holds their handles for the call.
				JNIEnv.DeleteLocalRef (native_phoneNumber);
				global::System.GC.KeepAlive (unit);
				global::System.GC.KeepAlive (activity);
				global::System.GC.KeepAlive (callbacks);
			}
		}

		/// <summary>
		/// Same lazy delegate cache as the five-argument overload. It has one more reference slot
		/// (LLLL) for the resend token.
		/// </summary>
		static Delegate cb_verifyPhoneNumber_Ljava_lang_String_JLjava_util_concurrent_TimeUnit_Landroid_app_Activity_Lcom_google_firebase_auth_PhoneAuthProvider_OnVerificationStateChangedCallbacks_Lcom_google_firebase_auth_PhoneAuthProvider_ForceResendingToken_;
#pragma warning disable 0169
		static Delegate GetVerifyPhoneNumber_Ljava_lang_String_JLjava_util_concurrent_TimeUnit_Landroid_app_Activity_Lcom_google_firebase_auth_PhoneAuthProvider_OnVerificationStateChangedCallbacks_Lcom_google_firebase_auth_PhoneAuthProvider_ForceResendingToken_Handler ()
		{
			if (cb_verifyPhoneNumber_Ljava_lang_String_JLjava_util_concurrent_TimeUnit_Landroid_app_Activity_Lcom_google_firebase_auth_PhoneAuthProvider_OnVerificationStateChangedCallbacks_Lcom_google_firebase_auth_PhoneAuthProvider_ForceResendingToken_ == null)
				cb_verifyPhoneNumber_Ljava_lang_String_JLjava_util_concurrent_TimeUnit_Landroid_app_Activity_Lcom_google_firebase_auth_PhoneAuthProvider_OnVerificationStateChangedCallbacks_Lcom_google_firebase_auth_PhoneAuthProvider_ForceResendingToken_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJLLLL_V) n_VerifyPhoneNumber_Ljava_lang_String_JLjava_util_concurrent_TimeUnit_Landroid_app_Activity_Lcom_google_firebase_auth_PhoneAuthProvider_OnVerificationStateChangedCallbacks_Lcom_google_firebase_auth_PhoneAuthProvider_ForceResendingToken_);
			return cb_verifyPhoneNumber_Ljava_lang_String_JLjava_util_concurrent_TimeUnit_Landroid_app_Activity_Lcom_google_firebase_auth_PhoneAuthProvider_OnVerificationStateChangedCallbacks_Lcom_google_firebase_auth_PhoneAuthProvider_ForceResendingToken_;
		}

		/// <summary>
		/// Mirrors the five-argument handler. The extra token handle is also looked up without
		/// taking ownership and is passed through to the six-argument virtual method.
		/// </summary>
		static void n_VerifyPhoneNumber_Ljava_lang_String_JLjava_util_concurrent_TimeUnit_Landroid_app_Activity_Lcom_google_firebase_auth_PhoneAuthProvider_OnVerificationStateChangedCallbacks_Lcom_google_firebase_auth_PhoneAuthProvider_ForceResendingToken_ (IntPtr jnienv, IntPtr native__this, IntPtr native_phoneNumber, long timeout, IntPtr native_unit, IntPtr native_activity, IntPtr native_callbacks, IntPtr native_forceResendingToken)
		{
			PhoneAuthProvider __this = global::Java.Lang.Object.GetObject<PhoneAuthProvider> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string phoneNumber = JNIEnv.GetString (native_phoneNumber, JniHandleOwnership.DoNotTransfer);
			TimeUnit unit = global::Java.Lang.Object.GetObject<TimeUnit> (native_unit, JniHandleOwnership.DoNotTransfer);
			Activity activity = global::Java.Lang.Object.GetObject<Activity> (native_activity, JniHandleOwnership.DoNotTransfer);
			PhoneAuthProvider.OnVerificationStateChangedCallbacks callbacks = global::Java.Lang.Object.GetObject<PhoneAuthProvider.OnVerificationStateChangedCallbacks> (native_callbacks, JniHandleOwnership.DoNotTransfer);
			PhoneAuthProvider.ForceResendingToken forceResendingToken = global::Java.Lang.Object.GetObject<PhoneAuthProvider.ForceResendingToken> (native_forceResendingToken, JniHandleOwnership.DoNotTransfer);
			__this.VerifyPhoneNumber (phoneNumber, timeout, unit, activity, callbacks, forceResendingToken);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.auth']/class[@name='PhoneAuthProvider']/method[@name='verifyPhoneNumber' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long'] and parameter[3][@type='java.util.concurrent.TimeUnit'] and parameter[4][@type='android.app.Activity'] and parameter[5][@type='com.google.firebase.auth.PhoneAuthProvider.OnVerificationStateChangedCallbacks'] and parameter[6][@type='com.google.firebase.auth.PhoneAuthProvider.ForceResendingToken']]"
		[Register("verifyPhoneNumber", "(Ljava/lang/String;JLjava/util/concurrent/TimeUnit;Landroid/app/Activity;Lcom/google/firebase/auth/PhoneAuthProvider$OnVerificationStateChangedCallbacks;Lcom/google/firebase/auth/PhoneAuthProvider$ForceResendingToken;)V", "GetVerifyPhoneNumber_Ljava_lang_String_JLjava_util_concurrent_TimeUnit_Landroid_app_Activity_Lcom_google_firebase_auth_PhoneAuthProvider_OnVerificationStateChangedCallbacks_Lcom_google_firebase_auth_PhoneAuthProvider_ForceResendingToken_Handler")]
		public virtual unsafe void VerifyPhoneNumber (string phoneNumber, long timeout, global::Java.Util.Concurrent.TimeUnit unit, global::Android.App.Activity activity, global::Firebase.Auth.PhoneAuthProvider.OnVerificationStateChangedCallbacks callbacks, global::Firebase.Auth.PhoneAuthProvider.ForceResendingToken forceResendingToken)
		{
			// Same marshalling as the five-argument overload, plus slot 5 for the token. A null
			// token becomes a Java null.
			IntPtr native_phoneNumber = JNIEnv.NewString (phoneNumber);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_phoneNumber);
				__args [1] = new JniArgumentValue (timeout);
				__args [2] = new JniArgumentValue ((unit == null) ? IntPtr.Zero : unit.Handle);
				__args [3] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : activity.Handle);
				__args [4] = new JniArgumentValue (callbacks == null ? IntPtr.Zero : callbacks.Handle);
				__args [5] = new JniArgumentValue ((forceResendingToken == null) ? IntPtr.Zero : forceResendingToken.Handle);
				// The signature string ends with the token type, so this call binds to the
				// six-parameter Java method rather than the five-parameter one.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("verifyPhoneNumber.(Ljava/lang/String;JLjava/util/concurrent/TimeUnit;Landroid/app/Activity;Lcom/google/firebase/auth/PhoneAuthProvider$OnVerificationStateChangedCallbacks;Lcom/google/firebase/auth/PhoneAuthProvider$ForceResendingToken;)V", this, __args);
			} finally {
				// Each of the four object arguments that went to Java by handle is kept alive
				// until the call returns.
				JNIEnv.DeleteLocalRef (native_phoneNumber);
				global::System.GC.KeepAlive (unit);
				global::System.GC.KeepAlive (activity);
				global::System.GC.KeepAlive (callbacks);
				global::System.GC.KeepAlive (forceResendingToken);
			}
		}

		/// <summary>
		/// Shared lookup table for the Java class. Every method, field and class-handle access in
		/// PhoneAuthProvider resolves through it, keyed by the name.signature strings used above.
		/// Each nested type declares its own _members, which hides this one inside that type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/firebase/auth/PhoneAuthProvider", typeof (PhoneAuthProvider));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.google.firebase.auth']/class[@name='PhoneAuthProvider.ForceResendingToken']"
		[Register ("com/google/firebase/auth/PhoneAuthProvider$ForceResendingToken", DoNotGenerateAcw=true)]
		public class ForceResendingToken : global::Android.Gms.Common.Internal.SafeParcel.AbstractSafeParcelable {

			/// <summary>
			/// Reads the static CREATOR field on every access and wraps it as IParcelableCreator.
			/// The new modifier hides the parcelable base's Creator, so this returns the token
			/// class's own field.
			/// </summary>
			[Register ("CREATOR")]
			public static new global::Android.OS.IParcelableCreator Creator {
				get {
					return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Same peer plumbing as the outer class, bound to the token's own _members so that
			/// handles and types refer to the nested Java class.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// This protected constructor is the only one here. Managed code therefore gets tokens
			/// from handles Java returns, such as in OnCodeSent or Zza, rather than creating them
			/// itself.
			/// </summary>
			protected ForceResendingToken (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.auth']/class[@name='PhoneAuthProvider.ForceResendingToken']/method[@name='writeToParcel' and count(parameter)=2 and parameter[1][@type='android.os.Parcel'] and parameter[2][@type='int']]"
			[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
			public sealed override unsafe void WriteToParcel (global::Android.OS.Parcel dest, global::Android.OS.ParcelableWriteFlags flags)
			{
				// The override is sealed and uses InvokeNonvirtualVoidMethod, so the call always
				// runs the Java class's own writeToParcel and no managed subclass can change it.
				// flags is cast to int because the Java parameter is a plain int.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (dest == null ? IntPtr.Zero : dest.Handle);
					__args [1] = new JniArgumentValue ((int) flags);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("writeToParcel.(Landroid/os/Parcel;I)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (dest);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.auth']/class[@name='PhoneAuthProvider.ForceResendingToken']/method[@name='zza' and count(parameter)=0]"
			[Register ("zza", "()Lcom/google/firebase/auth/PhoneAuthProvider$ForceResendingToken;", "")]
			public static unsafe global::Firebase.Auth.PhoneAuthProvider.ForceResendingToken Zza ()
			{
				// Calls the static Java method of the same name with no arguments. It wraps the
				// result as a token and takes ownership of the local reference.
				const string __id = "zza.()Lcom/google/firebase/auth/PhoneAuthProvider$ForceResendingToken;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return global::Java.Lang.Object.GetObject<global::Firebase.Auth.PhoneAuthProvider.ForceResendingToken> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// Declared after its uses. As a static readonly field, it is set during type
			/// initialization, before any member above reads it.
			/// </summary>
			static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/google/firebase/auth/PhoneAuthProvider$ForceResendingToken", typeof (PhoneAuthProvider.ForceResendingToken));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.google.firebase.auth']/class[@name='PhoneAuthProvider.OnVerificationStateChangedCallbacks']"
		[Register ("com/google/firebase/auth/PhoneAuthProvider$OnVerificationStateChangedCallbacks", DoNotGenerateAcw=true)]
		public abstract class OnVerificationStateChangedCallbacks : Java.Lang.Object {
			/// <summary>
			/// Delegate cache for Java calls to onCodeAutoRetrievalTimeOut on a managed subclass.
			/// _JniMarshal_PPL_V means the env and this pointers plus one reference argument,
			/// returning void.
			/// </summary>
			static Delegate cb_onCodeAutoRetrievalTimeOut_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnCodeAutoRetrievalTimeOut_Ljava_lang_String_Handler ()
			{
				if (cb_onCodeAutoRetrievalTimeOut_Ljava_lang_String_ == null)
					cb_onCodeAutoRetrievalTimeOut_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnCodeAutoRetrievalTimeOut_Ljava_lang_String_);
				return cb_onCodeAutoRetrievalTimeOut_Ljava_lang_String_;
			}

			/// <summary>
			/// Copies the verification id into a managed string without taking ownership. It then
			/// calls the virtual method, so the subclass override runs.
			/// </summary>
			static void n_OnCodeAutoRetrievalTimeOut_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				PhoneAuthProvider.OnVerificationStateChangedCallbacks __this = global::Java.Lang.Object.GetObject<PhoneAuthProvider.OnVerificationStateChangedCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnCodeAutoRetrievalTimeOut (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Delegate cache for onCodeSent, whose two reference arguments give the PPLL shape.
			/// </summary>
			static Delegate cb_onCodeSent_Ljava_lang_String_Lcom_google_firebase_auth_PhoneAuthProvider_ForceResendingToken_;
#pragma warning disable 0169
			static Delegate GetOnCodeSent_Ljava_lang_String_Lcom_google_firebase_auth_PhoneAuthProvider_ForceResendingToken_Handler ()
			{
				if (cb_onCodeSent_Ljava_lang_String_Lcom_google_firebase_auth_PhoneAuthProvider_ForceResendingToken_ == null)
					cb_onCodeSent_Ljava_lang_String_Lcom_google_firebase_auth_PhoneAuthProvider_ForceResendingToken_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnCodeSent_Ljava_lang_String_Lcom_google_firebase_auth_PhoneAuthProvider_ForceResendingToken_);
				return cb_onCodeSent_Ljava_lang_String_Lcom_google_firebase_auth_PhoneAuthProvider_ForceResendingToken_;
			}

			/// <summary>
			/// Hands the verification id and the resend token to the managed override. The token
			/// handle belongs to the Java caller, so it is looked up with DoNotTransfer.
			/// </summary>
			static void n_OnCodeSent_Ljava_lang_String_Lcom_google_firebase_auth_PhoneAuthProvider_ForceResendingToken_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				PhoneAuthProvider.OnVerificationStateChangedCallbacks __this = global::Java.Lang.Object.GetObject<PhoneAuthProvider.OnVerificationStateChangedCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				PhoneAuthProvider.ForceResendingToken p1 = global::Java.Lang.Object.GetObject<PhoneAuthProvider.ForceResendingToken> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnCodeSent (p0, p1);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.auth']/class[@name='PhoneAuthProvider.OnVerificationStateChangedCallbacks']/method[@name='onCodeAutoRetrievalTimeOut' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("onCodeAutoRetrievalTimeOut", "(Ljava/lang/String;)V", "GetOnCodeAutoRetrievalTimeOut_Ljava_lang_String_Handler")]
			public virtual unsafe void OnCodeAutoRetrievalTimeOut (string verificationId)
			{
				// The default body calls the Java class's own onCodeAutoRetrievalTimeOut. A
				// subclass override that does not call base skips that Java implementation.
				IntPtr native_verificationId = JNIEnv.NewString (verificationId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_verificationId);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("onCodeAutoRetrievalTimeOut.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_verificationId);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.auth']/class[@name='PhoneAuthProvider.OnVerificationStateChangedCallbacks']/method[@name='onCodeSent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.google.firebase.auth.PhoneAuthProvider.ForceResendingToken']]"
			[Register ("onCodeSent", "(Ljava/lang/String;Lcom/google/firebase/auth/PhoneAuthProvider$ForceResendingToken;)V", "GetOnCodeSent_Ljava_lang_String_Lcom_google_firebase_auth_PhoneAuthProvider_ForceResendingToken_Handler")]
			public virtual unsafe void OnCodeSent (string verificationId, global::Firebase.Auth.PhoneAuthProvider.ForceResendingToken forceResendingToken)
			{
				// The default body forwards both arguments to the Java onCodeSent. The id gets its
				// own local reference, freed in finally, and the token peer is kept alive until
				// Java returns.
				IntPtr native_verificationId = JNIEnv.NewString (verificationId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_verificationId);
					__args [1] = new JniArgumentValue (forceResendingToken == null ? IntPtr.Zero : forceResendingToken.Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("onCodeSent.(Ljava/lang/String;Lcom/google/firebase/auth/PhoneAuthProvider$ForceResendingToken;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_verificationId);
					global::System.GC.KeepAlive (forceResendingToken);
				}
			}

			/// <summary>
			/// Delegate cache for onVerificationCompleted, which receives the PhoneAuthCredential
			/// as its single reference argument.
			/// </summary>
			static Delegate cb_onVerificationCompleted_Lcom_google_firebase_auth_PhoneAuthCredential_;
#pragma warning disable 0169
			static Delegate GetOnVerificationCompleted_Lcom_google_firebase_auth_PhoneAuthCredential_Handler ()
			{
				if (cb_onVerificationCompleted_Lcom_google_firebase_auth_PhoneAuthCredential_ == null)
					cb_onVerificationCompleted_Lcom_google_firebase_auth_PhoneAuthCredential_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnVerificationCompleted_Lcom_google_firebase_auth_PhoneAuthCredential_);
				return cb_onVerificationCompleted_Lcom_google_firebase_auth_PhoneAuthCredential_;
			}

			/// <summary>
			/// Wraps the credential handle and calls the abstract method, which every concrete
			/// subclass must implement.
			/// </summary>
			static void n_OnVerificationCompleted_Lcom_google_firebase_auth_PhoneAuthCredential_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				PhoneAuthProvider.OnVerificationStateChangedCallbacks __this = global::Java.Lang.Object.GetObject<PhoneAuthProvider.OnVerificationStateChangedCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				PhoneAuthCredential p0 = global::Java.Lang.Object.GetObject<PhoneAuthCredential> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnVerificationCompleted (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Delegate cache for onVerificationFailed, which has the same PPL shape as the
			/// credential callback.
			/// </summary>
			static Delegate cb_onVerificationFailed_Lcom_google_firebase_FirebaseException_;
#pragma warning disable 0169
			static Delegate GetOnVerificationFailed_Lcom_google_firebase_FirebaseException_Handler ()
			{
				if (cb_onVerificationFailed_Lcom_google_firebase_FirebaseException_ == null)
					cb_onVerificationFailed_Lcom_google_firebase_FirebaseException_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnVerificationFailed_Lcom_google_firebase_FirebaseException_);
				return cb_onVerificationFailed_Lcom_google_firebase_FirebaseException_;
			}

			/// <summary>
			/// The Java exception is wrapped as a managed FirebaseException peer and handed to
			/// OnVerificationFailed as an ordinary argument. It is not thrown on the managed side.
			/// </summary>
			static void n_OnVerificationFailed_Lcom_google_firebase_FirebaseException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				PhoneAuthProvider.OnVerificationStateChangedCallbacks __this = global::Java.Lang.Object.GetObject<PhoneAuthProvider.OnVerificationStateChangedCallbacks> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Firebase.FirebaseException p0 = global::Java.Lang.Object.GetObject<global::Firebase.FirebaseException> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnVerificationFailed (p0);
			}
#pragma warning restore 0169

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.auth']/class[@name='PhoneAuthProvider.OnVerificationStateChangedCallbacks']/method[@name='onVerificationCompleted' and count(parameter)=1 and parameter[1][@type='com.google.firebase.auth.PhoneAuthCredential']]"
			[Register ("onVerificationCompleted", "(Lcom/google/firebase/auth/PhoneAuthCredential;)V", "GetOnVerificationCompleted_Lcom_google_firebase_auth_PhoneAuthCredential_Handler")]
			public abstract void OnVerificationCompleted (PhoneAuthCredential p0);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.firebase.auth']/class[@name='PhoneAuthProvider.OnVerificationStateChangedCallbacks']/method[@name='onVerificationFailed' and count(parameter)=1 and parameter[1][@type='com.google.firebase.FirebaseException']]"
			[Register ("onVerificationFailed", "(Lcom/google/firebase/FirebaseException;)V", "GetOnVerificationFailed_Lcom_google_firebase_FirebaseException_Handler")]
			public abstract void OnVerificationFailed (global::Firebase.FirebaseException p0);

			/// <summary>
			/// Class handle and threshold members for the callbacks class, all read from its own
			/// _members table.
			/// </summary>
			internal new static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Protected because the class is abstract, so managed code creates instances only by
			/// subclassing. It wraps an existing Java handle for such a subclass or for the
			/// Invoker.
			/// </summary>
			protected OnVerificationStateChangedCallbacks (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			[Register (".ctor", "()V", "")]
			public unsafe OnVerificationStateChangedCallbacks () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				const string __id = "()V";
				if (this.Handle != IntPtr.Zero)
					return;
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			}
			/// <summary>
			/// Keyed to the callbacks Java class with the abstract managed type. The Invoker's
			/// table below uses the Invoker type instead.
			/// </summary>
			static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/google/firebase/auth/PhoneAuthProvider$OnVerificationStateChangedCallbacks", typeof (PhoneAuthProvider.OnVerificationStateChangedCallbacks));
		}

		/// <summary>
		/// Concrete wrapper for a Java callbacks object that has no managed subclass. The abstract
		/// type cannot be instantiated, so the runtime wraps such handles in the type named after
		/// it with the Invoker suffix.
		/// </summary>
		[global::Android.Runtime.Register ("com/google/firebase/auth/PhoneAuthProvider$OnVerificationStateChangedCallbacks", DoNotGenerateAcw=true)]
		internal class OnVerificationStateChangedCallbacksInvoker : OnVerificationStateChangedCallbacks {

			/// <summary>
			/// Public so the runtime can construct it from a handle and an ownership mode.
			/// </summary>
			public OnVerificationStateChangedCallbacksInvoker (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Returns the Invoker's own table, so member lookups report the Invoker as the managed
			/// peer type.
			/// </summary>
			public override Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			[global::Android.Runtime.Register ("onVerificationCompleted", "(Lcom/google/firebase/auth/PhoneAuthCredential;)V", "GetOnVerificationCompleted_Lcom_google_firebase_auth_PhoneAuthCredential_Handler")]
			public override unsafe void OnVerificationCompleted (global::Firebase.Auth.PhoneAuthCredential p0)
			{
				// InvokeAbstractVoidMethod always dispatches virtually, so the call reaches
				// whatever implementation the Java object's concrete class provides.
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("onVerificationCompleted.(Lcom/google/firebase/auth/PhoneAuthCredential;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (p0);
				}
			}

			[global::Android.Runtime.Register ("onVerificationFailed", "(Lcom/google/firebase/FirebaseException;)V", "GetOnVerificationFailed_Lcom_google_firebase_FirebaseException_Handler")]
			public override unsafe void OnVerificationFailed (global::Firebase.FirebaseException p0)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("onVerificationFailed.(Lcom/google/firebase/FirebaseException;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// Uses the same Java class name as the abstract type's table but typeof the Invoker.
			/// As a result, ManagedPeerType and ThresholdType report the Invoker.
			/// </summary>
			static readonly Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/google/firebase/auth/PhoneAuthProvider$OnVerificationStateChangedCallbacks", typeof (OnVerificationStateChangedCallbacksInvoker));
		}
	}
}
