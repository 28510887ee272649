/*
 * First login step: collects a CPF and a phone number, checks that both are filled, prefixes the
 * phone with the country code and starts phone verification through the base class. Login is
 * triggered by the button or by the CPF field's editor action. When the code is sent, OnCodeSent
 * opens Login2Activity, passing CPF, phone, verification id and, if present, the resend token.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using EvneNor.AppAndroid.Helpers;
using Firebase.Auth;
using Google.Android.Material.TextField;
using System;
using System.Threading.Tasks;

namespace EvneNor.AppAndroid.Activities
{
    [Activity(ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, WindowSoftInputMode = SoftInput.AdjustResize, Theme = "@style/EvneNor.NoActionBar")]
    public class Login1Activity : LoginBaseActivity
    {
        /// <summary>
        /// Prepended as-is to the typed number, so "11900001111" becomes "+5511900001111"; the
        /// field is expected to hold the number without country code.
        /// </summary>
        private const string PrefixoTelefone = "+55";

        [FindView(Resource.Id._cpf_layout)]
        private readonly TextInputLayout _cpfLayout;

        [FindView(Resource.Id._cpf_edit_text)]
        private readonly TextInputEditText _cpfEditText;

        [FindView(Resource.Id._telefone_layout)]
        private readonly TextInputLayout _telefoneLayout;

        [FindView(Resource.Id._telefone_edit_text)]
        private readonly TextInputEditText _telefoneEditText;

        [FindView(Resource.Id._login_button)]
        private readonly Button _loginButton;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_login_1);

            _cpfEditText.EditorAction += (object o, TextView.EditorActionEventArgs e) =>
            {
                // Accepts the event when there is no key event (a soft keyboard action) or on key
                // down, so a hardware Enter does not log in twice for down and up.
                if (e.Event == null || e.Event.Action == KeyEventActions.Down)
                {
                    // Only Go or Unspecified start the login; any other action falls through to
                    // Handled = false so default handling applies.
                    if (e.ActionId == Android.Views.InputMethods.ImeAction.Go | e.ActionId == Android.Views.InputMethods.ImeAction.Unspecified)
                    {
                        Login().Forget();
                        return;
                    }
                }
                e.Handled = false;
            };

            _loginButton.Click += (object o, EventArgs e) =>
            {
                Login().Forget();
            };

        }

        private async Task Login()
        {
            // Clears earlier errors so only the current validation's messages remain.
            _cpfLayout.Error = null;
            _telefoneLayout.Error = null;

            var cpf = _cpfEditText.Text;
            var telefone = _telefoneEditText.Text;

            bool fail_validation = false;
            View requestFocus = null;

            // Both fields are checked before returning so both errors can show at once; ??= keeps
            // focus on the first failing field, CPF before phone.
            if (string.IsNullOrWhiteSpace(cpf))
            {
                _cpfLayout.Error = GetString(Resource.String.campo_obrigatorio);

                requestFocus ??= _cpfEditText;
                fail_validation = true;
            }
            if (string.IsNullOrWhiteSpace(telefone))
            {
                _telefoneLayout.Error = GetString(Resource.String.campo_obrigatorio);

                requestFocus ??= _telefoneEditText;
                fail_validation = true;
            }

            if (fail_validation)
            {
                // requestFocus is non-null here because every failing branch assigns it.
                requestFocus.RequestFocus();
                return;
            }

            var fullNumber = PrefixoTelefone + _telefoneEditText.Text;
            // The CPF is passed exactly as typed, with no trimming or formatting.
            VerifyPhoneNumber(cpf, fullNumber);
        }

        /// <summary>
        /// Base-class hook that receives the verification id; the CPF and phone it gets are
        /// forwarded unchanged to the second step.
        /// </summary>
        protected override void OnCodeSent(string cpf, string telefone, string verificationId, PhoneAuthProvider.ForceResendingToken forceResendingToken)
        {
            var intent = new Android.Content.Intent(this, typeof(Login2Activity));
            intent.AddFlags(Android.Content.ActivityFlags.NoAnimation);
            intent.PutExtra("cpf", cpf);
            intent.PutExtra("telefone", telefone);
            intent.PutExtra("verificationId", verificationId);
            // The resend token is only added when present, so the second step must treat that
            // extra as optional.
            if (forceResendingToken != null)
                intent.PutExtra("forceResendingToken", forceResendingToken);
            StartActivity(intent);
        }

    }
}
