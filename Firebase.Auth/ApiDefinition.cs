/*
 * Exposes the Java account-metadata, user-profile, second-factor and factor-assertion objects to
 * .NET through JNI. Calls from .NET enter through the properties and methods. Each one finds a
 * Java method ID or a name-and-signature key, packs its arguments as JNI values and invokes the
 * method on the wrapped handle. It then turns the returned local reference into a .NET string,
 * Uri, list or Task, or passes primitives through directly. Calls from Java arrive through the
 * static n_ methods, which are wrapped in lazily built cb_ delegates; each finds the managed peer
 * for the incoming handle and forwards to the matching .NET member. The metadata and profile
 * invokers keep a global reference to the wrapped object's runtime class and cache method IDs per
 * instance, while the abstract second-factor types resolve through shared static peer members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Firebase.Auth
{
    /// <summary>
    /// Wraps any Java object that implements the metadata interface so .NET code can read it
    /// through IFirebaseUserMetadata. DoNotGenerateAcw binds it to the existing Java type instead
    /// of declaring a new Java class.
    /// </summary>
    [global::Android.Runtime.Register ("com/google/firebase/auth/FirebaseUserMetadata", DoNotGenerateAcw=true)]
    internal class IFirebaseUserMetadataInvoker : global::Java.Lang.Object, global::Firebase.Auth.IFirebaseUserMetadata {
        /// <summary>
        /// Peer members keyed by the Java interface name. They supply the class handle for the
        /// instance-of check in Validate and the managed peer type reported by ThresholdType.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/firebase/auth/FirebaseUserMetadata", typeof (IFirebaseUserMetadataInvoker));

        /// <summary>
        /// Handle of the interface class itself. In this class it is used only for the instance-of
        /// check in Validate, never for method lookups.
        /// </summary>
        static nint java_class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Global reference to the wrapped object's concrete runtime class, set once in the
        /// constructor. Each method ID in this class is looked up against it, so calls reach the
        /// implementing class's method.
        /// </summary>
        nint class_ref;

        /// <summary>
        /// Reports the runtime class rather than the interface class, matching the class the cached
        /// method IDs come from.
        /// </summary>
        protected override nint ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Turns a raw handle into its managed peer typed as the interface; the ownership flag
        /// decides whether the caller's reference is taken over or left alone.
        /// </summary>
        new public static global::Firebase.Auth.IFirebaseUserMetadata GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Firebase.Auth.IFirebaseUserMetadata> (handle, transfer);
        }

        /// <summary>
        /// Runs inside the base constructor call, so a handle of the wrong Java type is rejected
        /// before the base stores it. For example, a handle to a java.lang.String throws
        /// InvalidCastException naming java.lang.String.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new global::System.InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.google.firebase.auth.FirebaseUserMetadata'.");
            return handle;
        }

        public IFirebaseUserMetadataInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            // GetObjectClass returns a local reference that would be freed when the current JNI
            // frame ends, so it is promoted to a global reference before the local one is deleted.
            IntPtr jclass = JNIEnv.GetObjectClass (Handle);
            class_ref = JNIEnv.NewGlobalRef (jclass);
            JNIEnv.DeleteLocalRef (jclass);
        }

        protected override void Dispose (bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// Built on first request and then reused, so the marshaling wrapper around
        /// n_GetCreationTimestamp is not rebuilt on each registration; each cb_ field below follows
        /// the same pattern.
        /// </summary>
        static Delegate? cb_getCreationTimestamp;
        static Delegate GetGetCreationTimestampHandler ()
        {
            if (cb_getCreationTimestamp == null)
                cb_getCreationTimestamp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetCreationTimestamp);
            return cb_getCreationTimestamp;
        }

        /// <summary>
        /// Entry point for calls arriving from Java. DoNotTransfer leaves the Java caller's
        /// reference untouched while the managed peer for native__this is found, and the getter's
        /// long goes back unchanged as the JNI result.
        /// </summary>
        static long n_GetCreationTimestamp (IntPtr jnienv, IntPtr native__this)
        {
            global::Firebase.Auth.IFirebaseUserMetadata __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.IFirebaseUserMetadata> (native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.CreationTimestamp;
        }

        /// <summary>
        /// Method ID cache for this instance; zero means getCreationTimestamp has not been looked
        /// up yet.
        /// </summary>
        IntPtr id_getCreationTimestamp;
        public long CreationTimestamp {
            get {
                // The first read resolves getCreationTimestamp with descriptor ()J, meaning no
                // arguments and a Java long result. Later reads skip the lookup and reuse the
                // stored ID.
                if (id_getCreationTimestamp == IntPtr.Zero)
                    id_getCreationTimestamp = JNIEnv.GetMethodID (class_ref, "getCreationTimestamp", "()J");
                // A 64-bit Java long maps directly to a C# long, so no conversion and no reference
                // cleanup is needed.
                return JNIEnv.CallLongMethod (Handle, id_getCreationTimestamp);
            }
        }

        static Delegate? cb_getLastSignInTimestamp;
        static Delegate GetGetLastSignInTimestampHandler ()
        {
            if (cb_getLastSignInTimestamp == null)
                cb_getLastSignInTimestamp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetLastSignInTimestamp);
            return cb_getLastSignInTimestamp;
        }

        /// <summary>
        /// Mirrors n_GetCreationTimestamp for the last sign-in value and is reached through the
        /// delegate from GetGetLastSignInTimestampHandler.
        /// </summary>
        static long n_GetLastSignInTimestamp (IntPtr jnienv, IntPtr native__this)
        {
            global::Firebase.Auth.IFirebaseUserMetadata __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.IFirebaseUserMetadata> (native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.LastSignInTimestamp;
        }

        IntPtr id_getLastSignInTimestamp;
        /// <summary>
        /// Same lazy lookup as CreationTimestamp but with its own ID field, so reading one property
        /// never resolves the other's method.
        /// </summary>
        public long LastSignInTimestamp {
            get {
                if (id_getLastSignInTimestamp == IntPtr.Zero)
                    id_getLastSignInTimestamp = JNIEnv.GetMethodID (class_ref, "getLastSignInTimestamp", "()J");
                return JNIEnv.CallLongMethod (Handle, id_getLastSignInTimestamp);
            }
        }

        static Delegate? cb_describeContents;
        static Delegate GetDescribeContentsHandler ()
        {
            if (cb_describeContents == null)
                cb_describeContents = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_DescribeContents);
            return cb_describeContents;
        }

        /// <summary>
        /// Forwards Java's describeContents call to the managed DescribeContents and hands its int
        /// back as is.
        /// </summary>
        static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
        {
            global::Firebase.Auth.IFirebaseUserMetadata __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.IFirebaseUserMetadata> (native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.DescribeContents ();
        }

        IntPtr id_describeContents;
        /// <summary>
        /// Calls describeContents with descriptor ()I. The int returns unchanged, so any flag bits
        /// it carries pass straight through.
        /// </summary>
        public int DescribeContents ()
        {
            if (id_describeContents == IntPtr.Zero)
                id_describeContents = JNIEnv.GetMethodID (class_ref, "describeContents", "()I");
            return JNIEnv.CallIntMethod (Handle, id_describeContents);
        }

        /// <summary>
        /// Delegate for the two-argument writeToParcel callback; its marshaling shape carries the
        /// receiver, one object and one int.
        /// </summary>
        static Delegate? cb_writeToParcel_Landroid_os_Parcel_I;
        static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
        {
            if (cb_writeToParcel_Landroid_os_Parcel_I == null)
                cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLI_V) n_WriteToParcel_Landroid_os_Parcel_I);
            return cb_writeToParcel_Landroid_os_Parcel_I;
        }

        /// <summary>
        /// Java-to-.NET path for writeToParcel. Both the receiver and the Parcel are resolved
        /// without taking ownership, and the raw int flags are cast to ParcelableWriteFlags; for
        /// example, 1 becomes ParcelableWriteFlags.ReturnValue.
        /// </summary>
        static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
        {
            global::Firebase.Auth.IFirebaseUserMetadata __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.IFirebaseUserMetadata> (native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Android.OS.Parcel? p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            __this.WriteToParcel (p0, (global::Android.OS.ParcelableWriteFlags) p1);
        }

        IntPtr id_writeToParcel_Landroid_os_Parcel_I;
        /// <summary>
        /// Packs two arguments into a stack-allocated JValue array in the order of the descriptor
        /// (Landroid/os/Parcel;I)V, Parcel first and int second, then makes a call that returns
        /// nothing.
        /// </summary>
        public unsafe void WriteToParcel (global::Android.OS.Parcel? p0, global::Android.OS.ParcelableWriteFlags p1)
        {
            if (id_writeToParcel_Landroid_os_Parcel_I == IntPtr.Zero)
                id_writeToParcel_Landroid_os_Parcel_I = JNIEnv.GetMethodID (class_ref, "writeToParcel", "(Landroid/os/Parcel;I)V");
            JValue* __args = stackalloc JValue [2];
            // A null Parcel is sent as a zero handle, which Java sees as null.
            __args [0] = new JValue (p0 == null ? IntPtr.Zero : p0.Handle);
            __args [1] = new JValue ((int) p1);
            JNIEnv.CallVoidMethod (Handle, id_writeToParcel_Landroid_os_Parcel_I, __args);
        }

    }

    /// <summary>
    /// Same invoker pattern as the metadata wrapper, applied to the Java profile interface: it
    /// validates the handle, pins the runtime class and caches one method ID per getter.
    /// </summary>
    [Register ("com/google/firebase/auth/UserInfo", DoNotGenerateAcw=true)]
    internal class IUserInfoInvoker : global::Java.Lang.Object, global::Firebase.Auth.IUserInfo {
        /// <summary>
        /// Keyed by the profile interface name. Validate checks incoming handles against this
        /// interface, while method lookups go through the per-instance class_ref.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/firebase/auth/UserInfo", typeof (IUserInfoInvoker));

        static nint java_class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        nint class_ref;

        protected override nint ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        new public static global::Firebase.Auth.IUserInfo GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::Firebase.Auth.IUserInfo> (handle, transfer);
        }

        /// <summary>
        /// Rejects handles that do not implement the profile interface before the base constructor
        /// stores them.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new global::System.InvalidCastException ("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance (handle) + "' to type 'com.google.firebase.auth.UserInfo'.");
            return handle;
        }

        /// <summary>
        /// As in the metadata invoker, the runtime class is held as a global reference so method
        /// IDs resolved later stay valid for this object.
        /// </summary>
        public IUserInfoInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr jclass = JNIEnv.GetObjectClass (Handle);
            class_ref = JNIEnv.NewGlobalRef (jclass);
            JNIEnv.DeleteLocalRef (jclass);
        }

        protected override void Dispose (bool disposing)
        {
            if (class_ref != IntPtr.Zero)
                JNIEnv.DeleteGlobalRef (class_ref);
            class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        static Delegate? cb_getDisplayName;
        static Delegate GetGetDisplayNameHandler ()
        {
            if (cb_getDisplayName == null)
                cb_getDisplayName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDisplayName);
            return cb_getDisplayName;
        }

        /// <summary>
        /// Called from Java. The managed DisplayName becomes a new Java string whose local
        /// reference is the return value, and JNI frees that reference once control returns to
        /// Java.
        /// </summary>
        static IntPtr n_GetDisplayName (IntPtr jnienv, IntPtr native__this)
        {
            global::Firebase.Auth.IUserInfo __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.IUserInfo> (native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString (__this.DisplayName);
        }

        /// <summary>
        /// Zero until the first DisplayName read; each string getter below keeps its own ID field
        /// the same way.
        /// </summary>
        IntPtr id_getDisplayName;
        public string? DisplayName {
            get {
                if (id_getDisplayName == IntPtr.Zero)
                    id_getDisplayName = JNIEnv.GetMethodID (class_ref, "getDisplayName", "()Ljava/lang/String;");
                // CallObjectMethod yields a local reference. TransferLocalRef lets GetString copy
                // the characters and release that reference, so repeated reads do not pile up
                // local references. A Java null comes back as a C# null.
                return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getDisplayName), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate? cb_getEmail;
        static Delegate GetGetEmailHandler ()
        {
            if (cb_getEmail == null)
                cb_getEmail = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEmail);
            return cb_getEmail;
        }

        static IntPtr n_GetEmail (IntPtr jnienv, IntPtr native__this)
        {
            global::Firebase.Auth.IUserInfo __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.IUserInfo> (native__this, JniHandleOwnership.DoNotTransfer)!;
            // Same outbound conversion as DisplayName: the managed string is copied into a fresh
            // Java string for the caller.
            return JNIEnv.NewString (__this.Email);
        }

        IntPtr id_getEmail;
        public string? Email {
            get {
                if (id_getEmail == IntPtr.Zero)
                    id_getEmail = JNIEnv.GetMethodID (class_ref, "getEmail", "()Ljava/lang/String;");
                // Email follows the DisplayName path: look the ID up once, call the method, then
                // copy the result and free the returned reference.
                return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getEmail), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate? cb_isEmailVerified;
        static Delegate GetIsEmailVerifiedHandler ()
        {
            if (cb_isEmailVerified == null)
                cb_isEmailVerified = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsEmailVerified);
            return cb_isEmailVerified;
        }

        /// <summary>
        /// A Java boolean result passes straight through as a C# bool, with no reference to
        /// release.
        /// </summary>
        static bool n_IsEmailVerified (IntPtr jnienv, IntPtr native__this)
        {
            global::Firebase.Auth.IUserInfo __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.IUserInfo> (native__this, JniHandleOwnership.DoNotTransfer)!;
            return __this.IsEmailVerified;
        }

        IntPtr id_isEmailVerified;
        public bool IsEmailVerified {
            get {
                // Resolved with descriptor ()Z, a method that takes no arguments and returns a
                // Java boolean.
                if (id_isEmailVerified == IntPtr.Zero)
                    id_isEmailVerified = JNIEnv.GetMethodID (class_ref, "isEmailVerified", "()Z");
                return JNIEnv.CallBooleanMethod (Handle, id_isEmailVerified);
            }
        }

        static Delegate? cb_getPhoneNumber;
        static Delegate GetGetPhoneNumberHandler ()
        {
            if (cb_getPhoneNumber == null)
                cb_getPhoneNumber = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPhoneNumber);
            return cb_getPhoneNumber;
        }

        static IntPtr n_GetPhoneNumber (IntPtr jnienv, IntPtr native__this)
        {
            global::Firebase.Auth.IUserInfo __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.IUserInfo> (native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString (__this.PhoneNumber);
        }

        IntPtr id_getPhoneNumber;
        public string? PhoneNumber {
            get {
                if (id_getPhoneNumber == IntPtr.Zero)
                    id_getPhoneNumber = JNIEnv.GetMethodID (class_ref, "getPhoneNumber", "()Ljava/lang/String;");
                // PhoneNumber uses the same string path, including the null-to-null mapping.
                return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getPhoneNumber), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate? cb_getPhotoUrl;
        static Delegate GetGetPhotoUrlHandler ()
        {
            if (cb_getPhotoUrl == null)
                cb_getPhotoUrl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetPhotoUrl);
            return cb_getPhotoUrl;
        }

        static IntPtr n_GetPhotoUrl (IntPtr jnienv, IntPtr native__this)
        {
            global::Firebase.Auth.IUserInfo __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.IUserInfo> (native__this, JniHandleOwnership.DoNotTransfer)!;
            // The Uri is already a Java object, so its existing handle is turned into a new local
            // reference rather than building a new string.
            return JNIEnv.ToLocalJniHandle (__this.PhotoUrl);
        }

        IntPtr id_getPhotoUrl;
        public global::Android.Net.Uri? PhotoUrl {
            get {
                if (id_getPhotoUrl == IntPtr.Zero)
                    id_getPhotoUrl = JNIEnv.GetMethodID (class_ref, "getPhotoUrl", "()Landroid/net/Uri;");
                // Wraps the returned local reference in an Android.Net.Uri peer. TransferLocalRef
                // hands that reference to the wrapper, and a Java null produces a C# null.
                return global::Java.Lang.Object.GetObject<global::Android.Net.Uri> (JNIEnv.CallObjectMethod (Handle, id_getPhotoUrl), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate? cb_getProviderId;
        static Delegate GetGetProviderIdHandler ()
        {
            if (cb_getProviderId == null)
                cb_getProviderId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetProviderId);
            return cb_getProviderId;
        }

        static IntPtr n_GetProviderId (IntPtr jnienv, IntPtr native__this)
        {
            global::Firebase.Auth.IUserInfo __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.IUserInfo> (native__this, JniHandleOwnership.DoNotTransfer)!;
            // ProviderId reaches Java as a new string local reference, like the other string
            // getters.
            return JNIEnv.NewString (__this.ProviderId);
        }

        IntPtr id_getProviderId;
        public string? ProviderId {
            get {
                if (id_getProviderId == IntPtr.Zero)
                    id_getProviderId = JNIEnv.GetMethodID (class_ref, "getProviderId", "()Ljava/lang/String;");
                return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getProviderId), JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate? cb_getUid;
        static Delegate GetGetUidHandler ()
        {
            if (cb_getUid == null)
                cb_getUid = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetUid);
            return cb_getUid;
        }

        static IntPtr n_GetUid (IntPtr jnienv, IntPtr native__this)
        {
            global::Firebase.Auth.IUserInfo __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.IUserInfo> (native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString (__this.Uid);
        }

        IntPtr id_getUid;
        public string? Uid {
            get {
                if (id_getUid == IntPtr.Zero)
                    id_getUid = JNIEnv.GetMethodID (class_ref, "getUid", "()Ljava/lang/String;");
                // Uid, like ProviderId and the other getters, resolves against the object's
                // runtime class rather than against the interface.
                return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getUid), JniHandleOwnership.TransferLocalRef);
            }
        }

    }

    /// <summary>
    /// Base for .NET views of the Java second-factor object. Each operation is abstract and tagged
    /// with its Java name, its JNI descriptor and the name of the static handler that supplies the
    /// Java-to-.NET delegate, so renaming a handler method breaks that link.
    /// </summary>
    [global::Android.Runtime.Register ("com/google/firebase/auth/MultiFactor", DoNotGenerateAcw=true)]
    public abstract class MultiFactor : global::Java.Lang.Object {
        /// <summary>
        /// Shared peer members for this abstract type; ThresholdClass and class_ref both read the
        /// class handle from here instead of keeping a per-object reference.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/firebase/auth/MultiFactor", typeof (MultiFactor));

        static Delegate? cb_getEnrolledFactors;
#pragma warning disable 0169
        /// <summary>
        /// Handlers in this class are found by name through the third string of each Register
        /// attribute, so their method names must stay as written.
        /// </summary>
        static Delegate GetGetEnrolledFactorsHandler ()
        {
            if (cb_getEnrolledFactors == null)
                cb_getEnrolledFactors = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetEnrolledFactors);
            return cb_getEnrolledFactors;
        }

        static IntPtr n_GetEnrolledFactors (IntPtr jnienv, IntPtr native__this)
        {
            global::Firebase.Auth.MultiFactor __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.MultiFactor> (native__this, JniHandleOwnership.DoNotTransfer)!;
            // JavaList wraps the managed list as a java.util.List and returns a local reference to
            // it for the Java caller.
            return global::Android.Runtime.JavaList<global::Firebase.Auth.MultiFactorInfo>.ToLocalJniHandle (__this.EnrolledFactors);
        }
#pragma warning restore 0169

        /// <summary>
        /// Exposes the Java list of enrolled factors as an IList of MultiFactorInfo;
        /// MultiFactorInvoker supplies the getter that makes the Java call.
        /// </summary>
        public abstract global::System.Collections.Generic.IList<global::Firebase.Auth.MultiFactorInfo> EnrolledFactors {
            [Register ("getEnrolledFactors", "()Ljava/util/List;", "GetGetEnrolledFactorsHandler")]
            get;
        }

        static Delegate? cb_enroll_Lcom_google_firebase_auth_MultiFactorAssertion_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetEnroll_Lcom_google_firebase_auth_MultiFactorAssertion_Ljava_lang_String_Handler ()
        {
            if (cb_enroll_Lcom_google_firebase_auth_MultiFactorAssertion_Ljava_lang_String_ == null)
                cb_enroll_Lcom_google_firebase_auth_MultiFactorAssertion_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Enroll_Lcom_google_firebase_auth_MultiFactorAssertion_Ljava_lang_String_);
            return cb_enroll_Lcom_google_firebase_auth_MultiFactorAssertion_Ljava_lang_String_;
        }

        /// <summary>
        /// Inbound enroll: the assertion peer and the string are read without taking ownership of
        /// Java's references, and the returned Task's handle goes back as a new local reference.
        /// </summary>
        static IntPtr n_Enroll_Lcom_google_firebase_auth_MultiFactorAssertion_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Firebase.Auth.MultiFactor __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.MultiFactor> (native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Firebase.Auth.MultiFactorAssertion? p0 = global::Java.Lang.Object.GetObject<global::Firebase.Auth.MultiFactorAssertion> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            // GetString with DoNotTransfer copies the characters but leaves the reference for Java
            // to manage; a null Java string gives a null C# string.
            string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Enroll (p0, p1));
        }
#pragma warning restore 0169

        /// <summary>
        /// Takes the assertion first and a string second. The result is a Play services Task, so
        /// completion is observed through the Task rather than at return.
        /// </summary>
        [Register ("enroll", "(Lcom/google/firebase/auth/MultiFactorAssertion;Ljava/lang/String;)Lcom/google/android/gms/tasks/Task;", "GetEnroll_Lcom_google_firebase_auth_MultiFactorAssertion_Ljava_lang_String_Handler")]
        public abstract global::Android.Gms.Tasks.Task Enroll (global::Firebase.Auth.MultiFactorAssertion? p0, string? p1);

        static Delegate? cb_getSession;
#pragma warning disable 0169
        static Delegate GetGetSessionHandler ()
        {
            if (cb_getSession == null)
                cb_getSession = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSession);
            return cb_getSession;
        }

        /// <summary>
        /// Forwards Java's getSession call and returns the managed Task's handle as a local
        /// reference.
        /// </summary>
        static IntPtr n_GetSession (IntPtr jnienv, IntPtr native__this)
        {
            global::Firebase.Auth.MultiFactor __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.MultiFactor> (native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.GetSession ());
        }
#pragma warning restore 0169

        /// <summary>
        /// Returns a Task rather than a direct value, so its result has to be read after the Task
        /// completes.
        /// </summary>
        [Register ("getSession", "()Lcom/google/android/gms/tasks/Task;", "GetGetSessionHandler")]
        public abstract global::Android.Gms.Tasks.Task GetSession ();

        /// <summary>
        /// Two unenroll overloads exist, one taking a factor info object and one taking a string.
        /// Each has its own cached delegate and handler keyed by its full descriptor, so calls from
        /// Java reach the matching managed overload.
        /// </summary>
        static Delegate? cb_unenroll_Lcom_google_firebase_auth_MultiFactorInfo_;
#pragma warning disable 0169
        static Delegate GetUnenroll_Lcom_google_firebase_auth_MultiFactorInfo_Handler ()
        {
            if (cb_unenroll_Lcom_google_firebase_auth_MultiFactorInfo_ == null)
                cb_unenroll_Lcom_google_firebase_auth_MultiFactorInfo_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Unenroll_Lcom_google_firebase_auth_MultiFactorInfo_);
            return cb_unenroll_Lcom_google_firebase_auth_MultiFactorInfo_;
        }

        /// <summary>
        /// Resolves the factor info argument to its managed peer before calling the overload that
        /// takes MultiFactorInfo.
        /// </summary>
        static IntPtr n_Unenroll_Lcom_google_firebase_auth_MultiFactorInfo_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Firebase.Auth.MultiFactor __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.MultiFactor> (native__this, JniHandleOwnership.DoNotTransfer)!;
            global::Firebase.Auth.MultiFactorInfo? p0 = global::Java.Lang.Object.GetObject<global::Firebase.Auth.MultiFactorInfo> (native_p0, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.ToLocalJniHandle (__this.Unenroll (p0));
        }
#pragma warning restore 0169

        [Register ("unenroll", "(Lcom/google/firebase/auth/MultiFactorInfo;)Lcom/google/android/gms/tasks/Task;", "GetUnenroll_Lcom_google_firebase_auth_MultiFactorInfo_Handler")]
        public abstract global::Android.Gms.Tasks.Task Unenroll (global::Firebase.Auth.MultiFactorInfo? p0);

        static Delegate? cb_unenroll_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetUnenroll_Ljava_lang_String_Handler ()
        {
            if (cb_unenroll_Ljava_lang_String_ == null)
                cb_unenroll_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Unenroll_Ljava_lang_String_);
            return cb_unenroll_Ljava_lang_String_;
        }

        /// <summary>
        /// Copies the string out of Java before calling the string overload; a Java null calls
        /// Unenroll with null.
        /// </summary>
        static IntPtr n_Unenroll_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Firebase.Auth.MultiFactor __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.MultiFactor> (native__this, JniHandleOwnership.DoNotTransfer)!;
            string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Unenroll (p0));
        }
#pragma warning restore 0169

        [Register ("unenroll", "(Ljava/lang/String;)Lcom/google/android/gms/tasks/Task;", "GetUnenroll_Ljava_lang_String_Handler")]
        public abstract global::Android.Gms.Tasks.Task Unenroll (string? p0);

        /// <summary>
        /// Class handle shared by every instance; unlike the invokers' class_ref it is static and
        /// comes straight from the peer members.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Returns the declared Java class, not each instance's runtime class.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java handle; the ownership flag tells the base whether to take over
        /// the given reference.
        /// </summary>
        protected MultiFactor (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
        {
        }

    }

    /// <summary>
    /// Concrete subclass that implements each abstract member by calling the matching Java method
    /// on the wrapped handle, so a bare Java handle can be used where a MultiFactor is expected.
    /// </summary>
    [global::Android.Runtime.Register ("com/google/firebase/auth/MultiFactor", DoNotGenerateAcw=true)]
    internal class MultiFactorInvoker : global::Firebase.Auth.MultiFactor {
        /// <summary>
        /// Separate peer members keyed to the same Java class, giving this type its own managed
        /// peer type for ThresholdType.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/firebase/auth/MultiFactor", typeof (MultiFactorInvoker));

        public MultiFactorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        public override unsafe global::System.Collections.Generic.IList<global::Firebase.Auth.MultiFactorInfo> EnrolledFactors {
            [Register ("getEnrolledFactors", "()Ljava/util/List;", "GetGetEnrolledFactorsHandler")]
            get {
                // The key is the Java method name, a dot, then its JNI descriptor: here
                // getEnrolledFactors, which takes no arguments and returns java.util.List.
                const string __id = "getEnrolledFactors.()Ljava/util/List;";

                // InvokeAbstractObjectMethod dispatches on the object's own runtime class, which a
                // Java method declared abstract needs; null means no arguments.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
                // FromJniHandle wraps the returned Java list in a JavaList and takes ownership of
                // the local reference.
                return global::Android.Runtime.JavaList<global::Firebase.Auth.MultiFactorInfo>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            }
        }

        [Register ("enroll", "(Lcom/google/firebase/auth/MultiFactorAssertion;Ljava/lang/String;)Lcom/google/android/gms/tasks/Task;", "GetEnroll_Lcom_google_firebase_auth_MultiFactorAssertion_Ljava_lang_String_Handler")]
        public override unsafe global::Android.Gms.Tasks.Task Enroll (global::Firebase.Auth.MultiFactorAssertion? p0, string? p1)
        {
            // Key for enroll with its full descriptor: an assertion and a string in, a Task out.
            const string __id = "enroll.(Lcom/google/firebase/auth/MultiFactorAssertion;Ljava/lang/String;)Lcom/google/android/gms/tasks/Task;";
            // The string becomes a Java string up front. That creates a local reference that the
            // finally block must delete even if the call throws.
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // A null assertion becomes a zero handle, which Java receives as null.
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
                __args [1] = new JniArgumentValue (native_p1);
                // Arguments travel in descriptor order: assertion first, string second.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                // The returned Task's local reference is handed to its managed wrapper.
                return global::Java.Lang.Object.GetObject<global::Android.Gms.Tasks.Task> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                // Deleting the temporary string reference keeps repeated calls from filling the
                // JNI local reference table.
                JNIEnv.DeleteLocalRef (native_p1);
                // Keeps the assertion wrapper reachable until the Java call returns, so the
                // collector cannot finalize it and release the handle copied into __args during
                // the call.
                GC.KeepAlive (p0);
            }
        }

        [Register ("getSession", "()Lcom/google/android/gms/tasks/Task;", "GetGetSessionHandler")]
        public override unsafe global::Android.Gms.Tasks.Task GetSession ()
        {
            const string __id = "getSession.()Lcom/google/android/gms/tasks/Task;";

            // getSession takes no arguments, so null is passed for the argument block.
            var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
            return global::Java.Lang.Object.GetObject<global::Android.Gms.Tasks.Task> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        }

        [Register ("unenroll", "(Lcom/google/firebase/auth/MultiFactorInfo;)Lcom/google/android/gms/tasks/Task;", "GetUnenroll_Lcom_google_firebase_auth_MultiFactorInfo_Handler")]
        public override unsafe global::Android.Gms.Tasks.Task Unenroll (global::Firebase.Auth.MultiFactorInfo? p0)
        {
            const string __id = "unenroll.(Lcom/google/firebase/auth/MultiFactorInfo;)Lcom/google/android/gms/tasks/Task;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null info object becomes Java null.
                __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Android.Gms.Tasks.Task> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                // Only the managed wrapper needs to outlive the call; no local reference is
                // created in this overload, so nothing is deleted.
                GC.KeepAlive (p0);
            }
        }

        [Register ("unenroll", "(Ljava/lang/String;)Lcom/google/android/gms/tasks/Task;", "GetUnenroll_Ljava_lang_String_Handler")]
        public override unsafe global::Android.Gms.Tasks.Task Unenroll (string? p0)
        {
            const string __id = "unenroll.(Ljava/lang/String;)Lcom/google/android/gms/tasks/Task;";
            // The string is copied into a new Java string first; its local reference is deleted in
            // finally whether or not the call succeeds.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_p0);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Android.Gms.Tasks.Task> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
            } finally {
                // Unlike the MultiFactorInfo overload, the cleanup here is the temporary string's
                // local reference rather than a keep-alive.
                JNIEnv.DeleteLocalRef (native_p0);
            }
        }

    }

    /// <summary>
    /// Abstract .NET view of the Java assertion object that MultiFactor.Enroll takes as its first
    /// argument; its one abstract member reads the factor identifier.
    /// </summary>
    [global::Android.Runtime.Register ("com/google/firebase/auth/MultiFactorAssertion", DoNotGenerateAcw=true)]
    public abstract class MultiFactorAssertion : global::Java.Lang.Object {
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/firebase/auth/MultiFactorAssertion", typeof (MultiFactorAssertion));

        static Delegate? cb_getFactorId;
#pragma warning disable 0169
        static Delegate GetGetFactorIdHandler ()
        {
            if (cb_getFactorId == null)
                cb_getFactorId = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFactorId);
            return cb_getFactorId;
        }

        /// <summary>
        /// Inbound getFactorId: finds the managed peer and returns its FactorId as a new Java
        /// string local reference.
        /// </summary>
        static IntPtr n_GetFactorId (IntPtr jnienv, IntPtr native__this)
        {
            global::Firebase.Auth.MultiFactorAssertion __this = global::Java.Lang.Object.GetObject<global::Firebase.Auth.MultiFactorAssertion> (native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString (__this.FactorId);
        }
#pragma warning restore 0169

        /// <summary>
        /// Registered under getFactorId with descriptor ()Ljava/lang/String;, a method that takes
        /// no arguments and returns a Java string; a subclass must supply the getter.
        /// </summary>
        public abstract string? FactorId {
            [Register ("getFactorId", "()Ljava/lang/String;", "GetGetFactorIdHandler")]
            get;
        }

        /// <summary>
        /// Static class handle shared by every instance, read from the peer members.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Like MultiFactor, reports the declared class rather than each instance's runtime class.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java handle; transfer decides whether the base takes over that
        /// reference.
        /// </summary>
        protected MultiFactorAssertion (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
        {
        }

    }
}
