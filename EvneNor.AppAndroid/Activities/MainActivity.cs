/*
 * Main screen for a logged-in user. It opens and closes the day's work periods, keeps the tracking
 * service in step with them, syncs data and lists links from the employee record. OnCreate sends
 * users without a token to login; otherwise it wires the buttons and asks for base permissions.
 * Once they are granted, InitializeAfterPermissions marks the activity ready and processes the
 * intent: sync first, then open any order named in its extras. Toggling a period only changes
 * DataContext and calls NotifyChanges. The subscription made in OnResume then runs Atualizar,
 * which redraws the screen and starts or stops TrackService.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AndroidX.Core.Text;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Helpers;
using EvneNor.AppAndroid.Services;
using EvneNor.Domain;
using EvneNor.Mobile.Contract.TransferObjects;
using L3;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace EvneNor.AppAndroid.Activities
{
    [Activity(Label = "EvneNor Biker", MainLauncher = true, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class MainActivity : BaseActivity
    {
        /// <summary>
        /// Request codes let OnRequestPermissionsResult tell the startup request apart from the
        /// location request made before opening a period.
        /// </summary>
        private const int RequestBasePermissionsId = 0;
        private const int RequestPermissionFicarDisponivel = 1;

        [FindView(Resource.Id.iniciarServicoButton)]
        private readonly Button _iniciarServicoButton;

        [FindView(Resource.Id.ordensServicoButton)]
        private readonly Button _ordensServicoButton;

        [FindView(Resource.Id.nomeTextView)]
        private readonly TextView _nomeTextView;

        [FindView(Resource.Id.infoTextView)]
        private readonly TextView _infoTextView;

        [FindView(Resource.Id.linearLayoutLinks)]
        private readonly LinearLayout _linearLayoutLinks;

        [FindView(Resource.Id.sincronizarButton)]
        private readonly Button _sincronizarButton;

        /// <summary>
        /// Stays false until base permissions are confirmed; OnNewIntent checks it so no sync or
        /// navigation runs before that.
        /// </summary>
        private bool _hasPermissions;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Without a token the rest of the screen is never built; the activity hands over to
            // login and closes itself.
            if (DataContext.Current.Token == null)
            {
                var intent = new Intent(this, typeof(Login1Activity));
                StartActivity(intent);
                Finish();

                return;
            }

            Window.AddFlags(WindowManagerFlags.Fullscreen | WindowManagerFlags.KeepScreenOn | WindowManagerFlags.ShowWhenLocked | WindowManagerFlags.TurnScreenOn | WindowManagerFlags.DismissKeyguard);
            RequestWindowFeature(WindowFeatures.NoTitle);

            SetContentView(Resource.Layout.activity_main);
            // On a fresh activity _hasPermissions is still false, so this returns early; the
            // launch intent is then handled by InitializeAfterPermissions.
            OnNewIntent(Intent);

            _iniciarServicoButton.Click += (o, e) =>
            {
                new AlertDialog.Builder(this)
                    .SetTitle(_iniciarServicoButton.Text)
                    .SetMessage($"Deseja mesmo '{_iniciarServicoButton.Text}'?")
                    .SetPositiveButton("Sim",
                        (o3, e3) =>
                        {
                            // The presence of an open period for today decides the action. None
                            // opens a new period; an existing one gets closed.
                            var periodoPontoAberto = DataContext.Current.ObterPeriodoPontoAbertoHoje();
                            if (periodoPontoAberto == null)
                            {
                                FicarDisponivel();
                            }
                            else
                            {
                                FicarIndisponivel(periodoPontoAberto);
                            }
                        })
                    .SetNegativeButton("Não", (EventHandler<DialogClickEventArgs>)null)
                    .Show();
            };

            // Async void handler: Sincronizar catches its own exceptions and shows them in a
            // dialog, so nothing escapes the click.
            _sincronizarButton.Click += async (o, e) =>
            {
                await Sincronizar();
            };

            _ordensServicoButton.Click += (o, e) =>
            {
                var intent = new Intent(this, typeof(OrdensServicoActivity));
                StartActivity(intent);
            };

            // Base permissions are checked on every creation. If missing, initialization waits for
            // OnRequestPermissionsResult with RequestBasePermissionsId.
            if (!PermissionsHelper.HasRequiredPermissions(this))
            {
                ActivityCompat.RequestPermissions(this, PermissionsHelper.GetBaseRequiredPermissions().ToArray(), RequestBasePermissionsId);
            }
            else
            {
                InitializeAfterPermissions();
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            switch (requestCode)
            {
                case RequestBasePermissionsId:
                    // Enumerable.All is true for an empty array, so a result with no entries takes
                    // the granted branch.
                    if (grantResults.All((r) => r == Permission.Granted))
                    {
                        InitializeAfterPermissions();
                    }
                    else
                    {
                        // Refusing base permissions leaves the activity unusable, so the dialog's
                        // button finishes it.
                        new AlertDialog.Builder(this)
                            .SetTitle("Erro")
                            .SetMessage("As permissões são requeridas")
                            .SetNeutralButton("Ok", (_, _) => Finish())
                            .Show();
                    }
                    break;
                case RequestPermissionFicarDisponivel:
                    if (grantResults.All((r) => r == Permission.Granted))
                    {
                        FicarDisponivelAfterPermissions();
                    }
                    else
                    {
                        // Refusing location only cancels opening the period; the activity stays
                        // open.
                        new AlertDialog.Builder(this)
                            .SetTitle("Erro")
                            .SetMessage("As permissões são requeridas para ficar disponível")
                            .SetPositiveButton("Ok", (_, _) => { })
                            .Show();
                    }
                    break;
            }
        }

        private void InitializeAfterPermissions()
        {
            _hasPermissions = true;

            // ProcessIntent is not awaited here; the task goes to ThreadHelper.Forget so the
            // permission callback returns at once.
            ThreadHelper.Forget(ProcessIntent(Intent));
        }

        private void FicarDisponivel()
        {
            if (PermissionsHelper.HasPermissions(this, PermissionsHelper.GetLocationPermissions()))
            {
                FicarDisponivelAfterPermissions();
            }
            else
            {
                // Only the wording changes with the link type: "disponível" for Avulso,
                // "trabalhando" for all others.
                var mensagem = DataContext.Current.DadosFuncionario.TipoVinculo == TipoVinculo.Avulso ? "disponível" : "trabalhando";
                new AlertDialog.Builder(this)
                    .SetTitle("Permissões")
                    .SetMessage($"EvneNor coleta sua localização periodicamente para visibilidade e gestão enquanto você estiver {mensagem}, mesmo com o app fechado ou sem uso.")
                    .SetPositiveButton("Aceitar", (_, _) =>
                    {
                        // Location is requested only after the user accepts the explanation;
                        // "Recusar" closes the dialog and opens no period.
                        ActivityCompat.RequestPermissions(this, PermissionsHelper.GetLocationPermissions().ToArray(), RequestPermissionFicarDisponivel);
                    })
                    .SetNegativeButton("Recusar", (_, _) => { })
                    .Show();
            }
        }

        private void FicarDisponivelAfterPermissions()
        {
            // The last known location may be null, in which case the start record keeps null
            // coordinates instead of failing.
            var location = LocationHelper.GetLastKnownLocation();
            // A new Guid identifies the period locally. EnvioPendente = true marks it for the next
            // sync.
            var periodoPontoAberto = new PeriodoPonto
            {
                UniqueId = Guid.NewGuid(),
                Inicio = new RegistroPonto
                {
                    DataHora = DateTime.Now,
                    Longitude = location?.Longitude,
                    Latitude = location?.Latitude
                },
                EnvioPendente = true
            };
            DataContext.Current.AdicionarPeriodoPonto(periodoPontoAberto);
            // NotifyChanges fires the observer registered in OnResume, which redraws the screen
            // and starts TrackService for bikers.
            DataContext.Current.NotifyChanges();
        }

        private void FicarIndisponivel(PeriodoPonto periodoPontoAberto)
        {
            // Closing mutates the existing open period in place, then saves it through
            // AlterarPeriodoPonto rather than adding a new one.
            var location = LocationHelper.GetLastKnownLocation();
            periodoPontoAberto.Termino = new RegistroPonto
            {
                DataHora = DateTime.Now,
                Longitude = location?.Longitude,
                Latitude = location?.Latitude
            };
            // Marked pending again so the end time is sent even if the start was already synced.
            periodoPontoAberto.EnvioPendente = true;
            DataContext.Current.AlterarPeriodoPonto(periodoPontoAberto);
            DataContext.Current.NotifyChanges();
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Redraws immediately, since data may have changed while the activity was paused.
            Atualizar();

            // RunOnUiThread is used because Atualizar touches views. The subscription goes to
            // DisposeOnPause rather than staying active across pauses.
            DisposeOnPause(DataContext.Current.ObserveChanges(() => RunOnUiThread(Atualizar)));
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            if (!_hasPermissions)
            {
                return;
            }

            ThreadHelper.Forget(ProcessIntent(intent));
        }

        /// <summary>
        /// Sync runs first so the order opened afterwards reflects fresh data, even if sync failed
        /// and showed its error.
        /// </summary>
        private async Task ProcessIntent(Intent intent)
        {
            await Sincronizar();

            if (intent.Extras != null)
            {
                // Only the "ordemServicoId" string extra is read; any other extras are ignored and
                // only the sync happens.
                var ordemServicoId = intent.Extras.GetString("ordemServicoId");
                if (ordemServicoId != null)
                {
                    var ordemServicoIntent = new Intent(this, typeof(OrdemServicoActivity));
                    ordemServicoIntent.PutExtra("ordemServicoId", ordemServicoId);
                    StartActivity(ordemServicoIntent);
                }
            }
        }

        protected async Task Sincronizar()
        {
            // The progress dialog is dismissed on both the success and exception paths so it never
            // stays on screen.
            var progressDialog = ProgressHelper.Show(this, "Sincronizando", "Sincronizando dados...");

            try
            {
                // Sincronizar(true) is awaited so the toast appears only after it completes
                // without throwing.
                await DataContext.Current.Sincronizar(true);

                Toast.MakeText(this, "Sincronizado com sucesso", ToastLength.Long).Show();
                progressDialog.Dismiss();
            }
            catch (Exception ex)
            {
                progressDialog.Dismiss();

                // Any exception is shown by its Message and not rethrown, so callers such as
                // ProcessIntent go on afterward.
                new AlertDialog.Builder(this)
                    .SetTitle("Erro ao sincronizar")
                    .SetMessage(ex.Message)
                    .SetPositiveButton("Ok", (o2, e2) => { })
                    .Show();
            }
        }

        private void Atualizar()
        {
            // The tracking service is reconciled on every redraw, so it follows each open or close
            // of a period.
            AtualizarTrackService();

            // The orders button appears only for employees with Biker set.
            _ordensServicoButton.Visibility = DataContext.Current.DadosFuncionario.Biker ? ViewStates.Visible : ViewStates.Gone;
            _nomeTextView.Text = DataContext.Current.DadosFuncionario?.Nome ?? string.Empty;

            // Each entry becomes one line of the HTML built below. A sync at 14:05:09 on 3 March
            // of year Y shows as "03/03/Y 14:05:09".
            var info = new List<string>
            {
                $"Vínculo: {DataContext.Current.DadosFuncionario.TipoVinculo?.GetEnumLabel() ?? "Sem vínculo"}",
                $"Última sincronia: {(DataContext.Current.DataHoraUltimaSincronia.HasValue ? DataContext.Current.DataHoraUltimaSincronia.Value.ToString("dd/MM/yyyy HH:mm:ss") : "nunca")}"
            };

            var packageInfo = Application.Context.PackageManager.GetPackageInfoCompat(Application.Context.PackageName, 0);
            info.Add($"Versão aplicativo: {packageInfo.VersionName}");

            // Time-clock lines are skipped for Avulso employees.
            if (DataContext.Current.DadosFuncionario.TipoVinculo != TipoVinculo.Avulso)
            {
                // Keeps periods that started today, are still open, or ended today, so an open
                // period from an earlier day still shows. They are sorted by start time.
                var registrosOrdenados = DataContext.Current.PeriodosPonto.Values.Where(r => r.Inicio.DataHora.Date == DateTime.Today || r.Termino == null || r.Termino.DataHora.Date == DateTime.Today)
                    .OrderBy(r => r.Inicio.DataHora).ToArray();
                if (registrosOrdenados.Length > 0)
                {
                    info.Add("<br /><b>Ponto eletrônico:</b>");
                }
                for (var i = 0; i < registrosOrdenados.Length; i++)
                {
                    var registro = registrosOrdenados[i];
                    // A period from 08:00:00 to 12:00:00 renders as "08:00:00 - 12:00:00". An open
                    // one renders as "08:00:00 - pendente".
                    var texto = $"{registro.Inicio.DataHora:HH:mm:ss}";
                    if (registro.Termino != null)
                    {
                        texto += $" - {registro.Termino.DataHora:HH:mm:ss}";
                    }
                    else
                    {
                        texto += " - pendente";
                    }
                    info.Add(texto);
                }
            }
            // The lines are joined with <br /> and parsed as HTML, which is how the bold header
            // and blank line take effect.
            _infoTextView.TextFormatted = HtmlCompat.FromHtml(string.Join("<br />", info), HtmlCompat.FromHtmlModeCompact, new ResourceImageGetter(), null);

            var trabalhando = DataContext.Current.ObterPeriodoPontoAbertoHoje() != null;
            // Button text reflects the next action: the Avulso wording is about availability, the
            // others about starting or stopping work.
            if (DataContext.Current.DadosFuncionario.TipoVinculo == TipoVinculo.Avulso)
            {
                _iniciarServicoButton.Text = trabalhando ? "Ficar indisponível" : "Ficar disponível";
            }
            else
            {
                _iniciarServicoButton.Text = trabalhando ? "Parar de trabalhar" : "Começar a trabalhar";
            }
            // Links are rebuilt from scratch on every redraw; clearing first stops buttons piling
            // up across repeated Atualizar calls.
            _linearLayoutLinks.RemoveAllViews();
            if (DataContext.Current.DadosFuncionario.Links != null)
            {
                foreach (var link in DataContext.Current.DadosFuncionario.Links)
                {
                    var button = new AndroidX.AppCompat.Widget.AppCompatButton(this)
                    {
                        Text = link.Texto,
                        LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent) { Gravity = GravityFlags.Center }
                    };
                    // Each lambda captures its own link, so every button opens its own title and
                    // URL in WebViewActivity.
                    button.Click += (o, e) =>
                    {
                        var webViewIntent = new Intent(this, typeof(WebViewActivity));
                        webViewIntent.PutExtra("Title", link.Texto);
                        webViewIntent.PutExtra("Url", link.Url);
                        StartActivity(webViewIntent);
                    };
                    _linearLayoutLinks.AddView(button);
                }
            }
        }


        private void AtualizarTrackService()
        {
            var trabalhando = DataContext.Current.ObterPeriodoPontoAbertoHoje() != null;
            // Non-biker employees never have the service started or stopped here. The IsRunning
            // checks avoid duplicate starts or stops.
            if (DataContext.Current.DadosFuncionario.Biker)
            {
                if (trabalhando && !TrackService.IsRunning)
                {
                    // Started as a foreground service through ContextCompat, which picks the call
                    // the running Android version requires.
                    ContextCompat.StartForegroundService(this, new Intent(this, typeof(TrackService)));
                }
                else if (!trabalhando && TrackService.IsRunning)
                {
                    StopService(new Intent(this, typeof(TrackService)));
                }
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.main, menu);
            TintMenuIcons(menu);

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menu_sair)
            {
                // Logout clears the token and stops tracking before returning to login, so no
                // service outlives the session.
                DataContext.Current.Token = null;
                StopService(new Intent(this, typeof(TrackService)));

                var intent = new Intent(this, typeof(Login1Activity));
                StartActivity(intent);
                Finish();
            }

            // The base handler still runs for every item, including after logout.
            return base.OnOptionsItemSelected(item);
        }
    }
}
