/*
 * Tests phone-number verification by running PhoneAuthProvider.VerifyPhoneNumber with a Callbacks
 * object that records either the verification id or the failure. Verificar builds the options and
 * returns those callbacks. The tests read the recorded fields right after the call returns, so
 * they expect the callbacks to have run by then.
 */
using Firebase;
using Firebase.Auth;
using Java.Lang;
using Java.Util.Concurrent;
using Xunit;

namespace EvneNor.Tests
{
	public class PhoneAuthTests
	{
		/// <summary>
		/// Records the outcome of a verification: OnCodeSent stores the id, OnVerificationFailed
		/// stores the exception, and completion is ignored.
		/// </summary>
		class Callbacks : PhoneAuthProvider.OnVerificationStateChangedCallbacks
		{
			public string VerificationId;
			public FirebaseException Falha;
			public override void OnCodeSent (string verificationId, PhoneAuthProvider.ForceResendingToken token) => VerificationId = verificationId;
			public override void OnVerificationCompleted (PhoneAuthCredential p0) { }
			public override void OnVerificationFailed (FirebaseException p0) => Falha = p0;
		}

		static Callbacks Verificar (string telefone)
		{
			var callbacks = new Callbacks ();
			PhoneAuthProvider.VerifyPhoneNumber (PhoneAuthOptions.NewBuilder ()
				.SetPhoneNumber (telefone)
				.SetTimeout (Long.ValueOf (30), TimeUnit.Seconds)
				.SetCallbacks (callbacks)
				.Build ());
			return callbacks;
		}

		[Fact]
		public void VerifyPhoneNumberSendsACodeForTheNumber ()
		{
			var callbacks = Verificar ("+5511988887777");

			Assert.Null (callbacks.Falha);
			// The id from OnCodeSent is the key for the verification entry, whose stored number
			// must equal the one that was sent.
			Assert.Equal ("+5511988887777", PhoneAuthJava.Verificacoes [callbacks.VerificationId].Telefone);
		}

		[Fact]
		public void VerifyPhoneNumberFailsWithInvalidNumberCode ()
		{
			// A number this short must fail with no code sent, so VerificationId stays null.
			var callbacks = Verificar ("+55119");

			Assert.Null (callbacks.VerificationId);
			var falha = Assert.IsType<FirebaseAuthInvalidCredentialsException> (callbacks.Falha);
			Assert.Equal ("ERROR_INVALID_PHONE_NUMBER", falha.ErrorCode);
		}
	}
}
