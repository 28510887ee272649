/*
 * Shared base for the login screens: it runs Firebase phone-number verification, then
 * authenticates against the app's backend. VerifyPhoneNumber starts verification with a 30-second
 * timeout and any saved resend token, and one of three callbacks follows. On automatic
 * verification it signs in directly and calls Autenticar; on failure it shows an error; when the
 * code is sent it defers to the subclass's OnCodeSent. Autenticar sends the CPF, phone number,
 * Firebase ID token and stored GCM token, then saves the returned session in DataContext.Current
 * and opens MainActivity. ProgressDialog is a single shared slot that each step fills with a new
 * dialog and dismisses when that step ends.
 */
using Android.App;
using Android.Content;
using Android.Gms.Extensions;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Helpers;
using EvneNor.AppAndroid.Services;
using EvneNor.Mobile.Contract.TransferObjects;
using Firebase.Auth;
using Java.Lang;
using Java.Util.Concurrent;
using System.Threading.Tasks;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace EvneNor.AppAndroid.Activities
{
    public abstract class LoginBaseActivity : BaseActivity
    {
        /// <summary>
        /// Restored from the intent in OnCreate, passed to Firebase on each verification and
        /// updated by subclasses in OnCodeSent.
        /// </summary>
        protected PhoneAuthProvider.ForceResendingToken ForceResendingToken { get; set; }
        protected AlertDialog ProgressDialog { get; set; }

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Without the extra the property keeps its current value, which is null on a new
            // activity.
            if (Intent.HasExtra("forceResendingToken"))
            {
                ForceResendingToken = Intent.GetParcelableExtraCompat<PhoneAuthProvider.ForceResendingToken>("forceResendingToken");
            }
        }

        protected abstract void OnCodeSent(string cpf, string telefone, string verificationId, PhoneAuthProvider.ForceResendingToken forceResendingToken);

        protected void VerifyPhoneNumber(string cpf, string telefone)
        {
            // This dialog stays up until one of the callbacks or the catch below dismisses it.
            ProgressDialog = ProgressHelper.Show(this, "Verificando número", "Aguarde...");

            try
            {
                PhoneAuthProvider.VerifyPhoneNumber(
                    PhoneAuthOptions.NewBuilder()
                        .SetPhoneNumber(telefone)
                        .SetTimeout(Long.ValueOf(30), TimeUnit.Seconds)
                        .SetActivity(this)
                        .SetForceResendingToken(ForceResendingToken)
                        .SetCallbacks(new PhoneAuthCallbacks
                        {
                            VerificationCompleted = async (credential) =>
                            {
                                // Raised when Firebase verifies the number without the user typing
                                // the code, so it repeats the sign-in and token steps of the
                                // manual path.
                                try
                                {
                                    var result = await FirebaseAuth.Instance.SignInWithCredentialAsync(credential);
                                    var tokenResult = await result.User.GetIdToken(true).AsAsync<GetTokenResult>();

                                    ProgressDialog?.Dismiss();

                                    await Autenticar(cpf, telefone, tokenResult.Token);
                                }
                                catch (System.Exception ex)
                                {
                                    ProgressDialog?.Dismiss();

                                    new AlertDialog.Builder(this)
                                        .SetTitle("Falha ao verificar número de telefone")
                                        .SetMessage(ex.Message)
                                        .SetPositiveButton("Ok", (sender, e) => { })
                                        .Show();
                                }
                            },
                            VerificationFailed = (exception) =>
                            {
                                ProgressDialog?.Dismiss();

                                var mensagem = exception.Message;
                                // Only the invalid-number error code gets a localized message.
                                // Every other failure shows the exception's own text.
                                if (exception is FirebaseAuthException authException && authException.ErrorCode == "ERROR_INVALID_PHONE_NUMBER")
                                {
                                    mensagem = "Telefone inválido";
                                }

                                new AlertDialog.Builder(this)
                                    .SetTitle("Falha ao verificar número de telefone")
                                    .SetMessage(mensagem)
                                    .SetPositiveButton("Ok", (sender, e) => { })
                                    .Show();
                            },
                            CodeSent = (verificationId, forceResendingToken) =>
                            {
                                ProgressDialog?.Dismiss();

                                // The subclass decides what to keep or show for the new
                                // verification id and resend token.
                                OnCodeSent(cpf, telefone, verificationId, forceResendingToken);
                            }
                        })
                        .Build()
                );
            }
            catch (System.Exception ex)
            {
                ProgressDialog?.Dismiss();

                new AlertDialog.Builder(this)
                    .SetTitle("Erro ao verificar número")
                    .SetMessage(ex.Message)
                    .SetPositiveButton("Ok", (sender, e) => { })
                    .Show();
            }
        }

        protected async Task Autenticar(string cpf, string telefone, string token)
        {
            ProgressDialog = ProgressHelper.Show(this, "Autenticando", "Aguarde...");

            try
            {
                // The CPF and phone number identify the user, and the Firebase token proves the
                // phone was verified. TokenGCM is the push token already held in DataContext.
                var response = await RemoteService.Autenticar(new AutenticarRequest
                {
                    Cpf = cpf,
                    Telefone = telefone,
                    TokenFirebase = token,
                    TokenGCM = DataContext.Current.TokenGCM
                });

                ProgressDialog?.Dismiss();

                // Saved before MainActivity starts so that the session and employee data are ready
                // when it opens.
                DataContext.Current.Token = response.Token;
                DataContext.Current.DadosFuncionario = response.DadosFuncionario;

                var mainIntent = new Intent(this, typeof(MainActivity));
                mainIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
                StartActivity(mainIntent);

                // Finish closes this login screen. NewTask with ClearTask has already cleared the
                // rest of the task.
                Finish();
            }
            catch (System.Exception ex)
            {
                ProgressDialog?.Dismiss();

                new AlertDialog.Builder(this)
                    .SetTitle("Erro ao autenticar")
                    .SetMessage(ex.Message)
                    .SetPositiveButton("Ok", (sender, e) => { })
                    .Show();
            }
        }

        protected override void OnPause()
        {
            // A dialog must not outlive the paused screen. Setting the slot to null makes any
            // callback that ends after the pause do nothing on its Dismiss call.
            ProgressDialog?.Dismiss();
            ProgressDialog = null;

            base.OnPause();
        }
    }
}
