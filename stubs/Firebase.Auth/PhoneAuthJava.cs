// Stand-in for the Java side of Firebase phone auth: PhoneAuthOptions.Builder keeps what it is set,
// verifyPhoneNumber "sends" a six-digit code (printed where the device would show the SMS) and calls back
// onCodeSent or onVerificationFailed; getCredential keeps the verification id and the code typed.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Android.Runtime;
using Java.Interop;

namespace Firebase.Auth
{
	public static class PhoneAuthJava
	{
		const string Pkg = "com/google/firebase/auth/";
		public static readonly Dictionary<string, (string Telefone, string Codigo)> Verificacoes = new Dictionary<string, (string, string)> ();
		static readonly Random random = new Random ();

		[ModuleInitializer]
		internal static void Register ()
		{
			JavaSide.Method (Pkg + "PhoneAuthOptions", "newBuilder.()L" + Pkg + "PhoneAuthOptions$Builder;", (self, a) => JavaSide.State (JavaSide.New (Pkg + "PhoneAuthOptions$Builder")));
			foreach (var (nome, sig) in new [] { ("setPhoneNumber", "Ljava/lang/String;"), ("setTimeout", "Ljava/lang/Long;Ljava/util/concurrent/TimeUnit;"), ("setActivity", "Landroid/app/Activity;"),
				("setForceResendingToken", "L" + Pkg + "PhoneAuthProvider$ForceResendingToken;"), ("setCallbacks", "L" + Pkg + "PhoneAuthProvider$OnVerificationStateChangedCallbacks;") }) {
				var campo = nome;
				JavaSide.Method (Pkg + "PhoneAuthOptions$Builder", $"{nome}.({sig})L{Pkg}PhoneAuthOptions$Builder;", (self, a) => { self.Fields [campo] = a [0].Object; return self; });
			}
			// The stub's build copies whatever was set and never checks it, while the real
			// PhoneAuthOptions.Builder.build throws when the callbacks or the timeout are missing.
			JavaSide.Method (Pkg + "PhoneAuthOptions$Builder", "build.()L" + Pkg + "PhoneAuthOptions;", (self, a) => {
				var o = JavaSide.State (JavaSide.New (Pkg + "PhoneAuthOptions"));
				o.Fields = new Dictionary<string, object> (self.Fields);
				return o;
			});
			JavaSide.Method (Pkg + "PhoneAuthProvider", "verifyPhoneNumber.(L" + Pkg + "PhoneAuthOptions;)V", (self, a) => { Verificar (JavaSide.State (a [0].Handle).Fields); return null; });
			JavaSide.Method (Pkg + "PhoneAuthProvider", "getCredential.(Ljava/lang/String;Ljava/lang/String;)L" + Pkg + "PhoneAuthCredential;", (self, a) => {
				var c = JavaSide.State (JavaSide.New (Pkg + "PhoneAuthCredential"));
				c.Fields ["verificationId"] = a [0].Object;
				c.Fields ["smsCode"] = a [1].Object;
				return c;
			});
		}

		static void Verificar (Dictionary<string, object> opcoes)
		{
			var callbacks = (PhoneAuthProvider.OnVerificationStateChangedCallbacks) opcoes.GetValueOrDefault ("setCallbacks");
			var telefone = opcoes.GetValueOrDefault ("setPhoneNumber")?.ToString () ?? "";
			if (!Regex.IsMatch (telefone, @"^\+[1-9]\d{9,14}$")) {
				var e = JavaSide.State (JavaSide.New (Pkg + "FirebaseAuthInvalidCredentialsException"));
				e.Fields ["message"] = "The format of the phone number provided is incorrect.";
				e.Fields ["errorCode"] = "ERROR_INVALID_PHONE_NUMBER";
				callbacks.OnVerificationFailed (Java.Lang.Object.GetObject<FirebaseException> (e.Handle, JniHandleOwnership.DoNotTransfer));
				return;
			}
			var verificationId = Guid.NewGuid ().ToString ("N");
			var codigo = random.Next (100000, 1000000).ToString ();
			lock (Verificacoes)
				Verificacoes [verificationId] = (telefone, codigo);
			Console.WriteLine ($"[SMS para {telefone}] Código de verificação: {codigo}");
			var token = JavaSide.New (Pkg + "PhoneAuthProvider$ForceResendingToken");
			callbacks.OnCodeSent (verificationId, Java.Lang.Object.GetObject<PhoneAuthProvider.ForceResendingToken> (token, JniHandleOwnership.DoNotTransfer));
		}
	}
}
