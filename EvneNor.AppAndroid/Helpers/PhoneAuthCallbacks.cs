/*
 * Adapts Firebase's phone verification callback class to settable delegates, so a caller wires up
 * only the events it needs. An event whose delegate is null is ignored.
 */
using System;
using Firebase;
using Firebase.Auth;

namespace EvneNor.AppAndroid.Helpers;

public class PhoneAuthCallbacks : PhoneAuthProvider.OnVerificationStateChangedCallbacks
{
    public Action<PhoneAuthCredential> VerificationCompleted { get; set; }
    public Action<FirebaseException> VerificationFailed { get; set; }
    public Action<string, PhoneAuthProvider.ForceResendingToken> CodeSent { get; set; }
    public Action<string> CodeAutoRetrievalTimeOut { get; set; }

    /// <summary>
    /// p0 is the verification ID and p1 the token for requesting the code again; both are passed
    /// through unchanged.
    /// </summary>
    public override void OnCodeSent(string p0, PhoneAuthProvider.ForceResendingToken p1)
    {
        CodeSent?.Invoke(p0, p1);
    }

    public override void OnVerificationCompleted(PhoneAuthCredential p0)
    {
        VerificationCompleted?.Invoke(p0);
    }

    public override void OnVerificationFailed(FirebaseException p0)
    {
        VerificationFailed?.Invoke(p0);
    }

    public override void OnCodeAutoRetrievalTimeOut(string p0)
    {
        CodeAutoRetrievalTimeOut?.Invoke(p0);
    }
}
