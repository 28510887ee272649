/*
 * Second step of phone sign-in: it reads the CPF, phone number and Firebase verification id from
 * the launching intent and asks the user for the SMS code. Login checks that the code is not
 * blank, pairs it with the verification id into a phone credential, signs in to Firebase and hands
 * a freshly fetched ID token to the base class's Autenticar. The resend button reuses the base
 * VerifyPhoneNumber, and its OnCodeSent callback replaces the stored verification id and resend
 * token, so the next Login uses the newest code. Back returns to the first login step.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using EvneNor.AppAndroid.Helpers;
using Firebase.Auth;
using Google.Android.Material.TextField;
using System;
using System.Threading.Tasks;
using Android.OS;
using Android.Gms.Extensions;
using Android.Content;

namespace EvneNor.AppAndroid.Activities
{
    [Activity(Theme = "@style/EvneNor.NoActionBar", WindowSoftInputMode = SoftInput.AdjustResize, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class Login2Activity : LoginBaseActivity
    {
        [FindView(Resource.Id.login2_codigolayout)]
        readonly TextInputLayout _codigoLayout;

        [FindView(Resource.Id.login2_codigo)]
        readonly TextInputEditText _codigoEditText;

        [FindView(Resource.Id.login2_reenviar)]
        readonly Button _reenviarButton;

        [FindView(Resource.Id.login2_login)]
        readonly Button _loginButton;

        [FindView(Resource.Id.login2_instrucao)]
        readonly TextView _instrucaoTextView;

        string _cpf;
        string _telefone;
        string _verificationId;

        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_login2);

            _cpf = Intent.GetStringExtra("cpf");
            _telefone = Intent.GetStringExtra("telefone");
            // Only the code from the SMS sent with this id is accepted. OnCodeSent replaces the id
            // after a resend.
            _verificationId = Intent.GetStringExtra("verificationId");

            _instrucaoTextView.Text = $"Enviamos um SMS com o código de acesso para o número {_telefone}";

            _codigoEditText.EditorAction += (o, e) =>
            {
                // A soft-keyboard action arrives with a null event, while a hardware Enter raises
                // both key down and key up. Accepting only null or Down keeps one key press from
                // starting two logins.
                if (e.Event == null || e.Event.Action == KeyEventActions.Down)
                {
                    if (e.ActionId == Android.Views.InputMethods.ImeAction.Go || e.ActionId == Android.Views.InputMethods.ImeAction.ImeNull)
                    {
                        ThreadHelper.Forget(Login());
                        return;
                    }
                }

                // Any other action or key event is left unhandled, so the editor's default
                // behaviour still applies.
                e.Handled = false;
            };

            _reenviarButton.Click += (o, e) => VerifyPhoneNumber(_cpf, _telefone);
            _loginButton.Click += (o, e) => ThreadHelper.Forget(Login());
        }

        public override void OnBackPressed()
        {
            var loginIntent = new Intent(this, typeof(Login1Activity));
            // NewTask together with ClearTask removes this activity and the rest of the task, so
            // the first step becomes the only screen.
            loginIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);

            // The base OnCreate reads this extra back, so a request made from the first step can
            // still force a resend for the same number.
            if (ForceResendingToken != null)
            {
                loginIntent.PutExtra("forceResendingToken", ForceResendingToken);
            }

            StartActivity(loginIntent);
        }

        async Task Login()
        {
            _codigoLayout.Error = null;

            var codigo = _codigoEditText.Text;

            var erro = false;
            View viewFocus = null;

            // The first field that fails gets the focus. With a single field here, that is always
            // the code box.
            if (string.IsNullOrWhiteSpace(codigo))
            {
                _codigoLayout.Error = GetString(Resource.String.ErroCampoObrigatorio);
                viewFocus = viewFocus ?? _codigoEditText;
                erro = true;
            }

            if (erro)
            {
                viewFocus.RequestFocus();

                return;
            }

            ProgressDialog = ProgressHelper.Show(this, "Verificando código", "Aguarde...");

            try
            {
                // A wrong or expired code makes sign-in throw
                // FirebaseAuthInvalidCredentialsException, which the catch turns into "Código
                // inválido".
                var credential = PhoneAuthProvider.GetCredential(_verificationId, codigo);
                var result = await FirebaseAuth.Instance.SignInWithCredentialAsync(credential);
                // Passing true forces a new ID token instead of reusing a cached one, so the
                // backend receives a current token.
                var tokenResult = await result.User.GetIdToken(true).AsAsync<GetTokenResult>();

                // Dismissed before Autenticar because Autenticar shows its own dialog and
                // overwrites ProgressDialog.
                ProgressDialog?.Dismiss();

                await Autenticar(_cpf, _telefone, tokenResult.Token);
            }
            catch (System.Exception ex)
            {
                ProgressDialog?.Dismiss();

                new AlertDialog.Builder(this)
                    .SetTitle("Erro ao autenticar")
                    .SetMessage(ex is FirebaseAuthInvalidCredentialsException ? "Código inválido" : ex.Message)
                    .SetPositiveButton("Ok", (sender, e) => _codigoEditText.RequestFocus())
                    .Show();
            }
        }

        /// <summary>
        /// Called from the base class after a resend. Storing both values makes the next Login and
        /// the next resend use the latest verification.
        /// </summary>
        protected override void OnCodeSent(string cpf, string telefone, string verificationId, PhoneAuthProvider.ForceResendingToken forceResendingToken)
        {
            _verificationId = verificationId;
            ForceResendingToken = forceResendingToken;
        }
    }
}
