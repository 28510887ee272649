// Stand-in for the rest of the Firebase.Auth binding that Firebase.Auth/ names (compiled into it): the types its signatures use,
// and FirebaseAuth sign-in, which accepts only the code sent for a verification and issues a signed ID token. No Firebase package is served here.
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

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

		static FirebaseAuth instance;
		public static FirebaseAuth Instance => instance ??= new FirebaseAuthInvoker (JavaSide.New ("com/google/firebase/auth/FirebaseAuth"), JniHandleOwnership.DoNotTransfer);

		/// Signs in only when the code matches the one sent for that verification.
		public System.Threading.Tasks.Task<IAuthResult> SignInWithCredentialAsync (AuthCredential credential)
		{
			// Firebase checks the code with its servers, but this looks the verification up in
			// PhoneAuthJava's local table, and an unknown id or a different code fails with an
			// invalid-credentials exception.
			var fields = JavaSide.State (credential.Handle).Fields;
			var verificationId = fields.GetValueOrDefault ("verificationId")?.ToString () ?? "";
			(string Telefone, string Codigo) verificacao;
			lock (PhoneAuthJava.Verificacoes)
				PhoneAuthJava.Verificacoes.TryGetValue (verificationId, out verificacao);
			if (verificacao.Codigo == null || verificacao.Codigo != fields.GetValueOrDefault ("smsCode")?.ToString ()) {
				var e = JavaSide.State (JavaSide.New ("com/google/firebase/auth/FirebaseAuthInvalidCredentialsException"));
				e.Fields ["message"] = "The verification code used to create the phone auth credential is invalid.";
				e.Fields ["errorCode"] = "ERROR_INVALID_VERIFICATION_CODE";
				return System.Threading.Tasks.Task.FromException<IAuthResult> (Java.Lang.Object.GetObject<FirebaseAuthInvalidCredentialsException> (e.Handle, JniHandleOwnership.DoNotTransfer));
			}
			return System.Threading.Tasks.Task.FromResult<IAuthResult> (new AuthResult { User = new FirebaseUser (verificacao.Telefone) });
		}
	}

	public interface IAuthResult
	{
		FirebaseUser User { get; }
	}

	class AuthResult : Java.Lang.Object, IAuthResult
	{
		public FirebaseUser User { get; set; }
	}

	public class FirebaseUser : Java.Lang.Object
	{
		public FirebaseUser (string phoneNumber) { PhoneNumber = phoneNumber; }
		public string PhoneNumber { get; }

		/// An ID token naming the phone number, signed with the key the backend stand-in checks (EVNENOR_FIREBASE_KEY).
		public Android.Gms.Tasks.Task GetIdToken (bool forceRefresh)
		{
			// Firebase fetches a JWT signed by Google, but this task is already complete and holds
			// the token from IdToken.Emitir.
			var source = new Android.Gms.Tasks.TaskCompletionSource ();
			source.SetResult (new GetTokenResult (IdToken.Emitir (PhoneNumber)));
			return source.Task;
		}
	}

	public class GetTokenResult : Java.Lang.Object
	{
		public GetTokenResult (string token) { Token = token; }
		public string Token { get; }
	}

	public static class IdToken
	{
		/// <summary>
		/// Firebase has no such class, and its real ID tokens are JWTs checked against Google's
		/// public keys, not an HMAC with a shared key.
		/// </summary>
		static byte [] Chave => System.Text.Encoding.UTF8.GetBytes (Environment.GetEnvironmentVariable ("EVNENOR_FIREBASE_KEY") ?? "evnenor-stand-in");

		public static string Emitir (string telefone)
		{
			var corpo = Convert.ToBase64String (System.Text.Encoding.UTF8.GetBytes (telefone));
			return corpo + "." + Convert.ToHexString (System.Security.Cryptography.HMACSHA256.HashData (Chave, System.Text.Encoding.UTF8.GetBytes (corpo)));
		}

		/// The phone number a token was issued for, or null when its signature does not match.
		public static string Verificar (string token)
		{
			var partes = (token ?? "").Split ('.');
			if (partes.Length != 2 || Emitir (System.Text.Encoding.UTF8.GetString (Convert.FromBase64String (partes [0]))) != token)
				return null;
			return System.Text.Encoding.UTF8.GetString (Convert.FromBase64String (partes [0]));
		}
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
