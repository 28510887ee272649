/*
 * Shows one pack, chosen by the "packId" intent extra, as a scrolling list and lets the user
 * accept or refuse its pending steps. OnResume records the open pack id, renders, and hands a
 * DataContext change subscription to DisposeOnPause, so each data change re-renders on the UI
 * thread; OnPause clears the id and silences the alert. ExibirInformacoes is the single render
 * path: it rebuilds the list, shows or hides the accept/refuse bar, starts or stops the ringtone
 * and vibration to match, and closes the screen when the pack is gone. Aceitar and Recusar change
 * step values after a confirmation dialog, then call NotifyChanges so the render path runs again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using EvneNor.Mobile.Contract.TransferObjects;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Helpers;
using EvneNor.AppAndroid.ViewHolders;
using EvneNor.Domain;

namespace EvneNor.AppAndroid.Activities
{
    /// <summary>
    /// Rotation and screen size changes are handled in place, so the activity is not recreated and
    /// the ringing state and expand flag are kept.
    /// </summary>
    [Activity(Label = "Pack", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class PackActivity : BaseActivity
    {
        [FindView(Resource.Id.list_view)]
        private readonly RecyclerView _listView;

        [FindView(Resource.Id.aceitar_button)]
        private readonly Button _aceitarButton;

        [FindView(Resource.Id.recusar_button)]
        private readonly Button _recusarButton;

        [FindView(Resource.Id.aceitar_recusar_texto)]
        private readonly TextView _aceitarRecusarTexto;

        [FindView(Resource.Id.aceitar_recusar)]
        private readonly View _aceitarRecusar;

        [FindView(Resource.Id.aviso)]
        private readonly View _aviso;

        [FindView(Resource.Id.aviso_texto)]
        private readonly TextView _avisoTexto;

        private Ringtone _ringtone;
        private Vibrator _vibrator;
        /// <summary>
        /// Guards StartRinging and StopRinging, since every render calls one of them; without it
        /// each re-render would restart the ringtone.
        /// </summary>
        private bool _isRinging;

        /// <summary>
        /// Static so other code can tell which pack is on screen; null while no PackActivity is in
        /// the foreground.
        /// </summary>
        public static string IdAberto { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            RequestWindowFeature(WindowFeatures.ActionBar);
            SetContentView(Resource.Layout.pack_activity);

            var uri = Android.Net.Uri.Parse($"android.resource://{PackageName}/{Resource.Raw.ringtone}");
            _ringtone = RingtoneManager.GetRingtone(this, uri);
            _vibrator = VibratorHelper.GetVibrator(this);

            _listView.SetLayoutManager(new LinearLayoutManager(this));
            _listView.AddItemDecoration(new DividerItemDecoration(this, 1));

            _aceitarButton.Click += Aceitar;
            _recusarButton.Click += Recusar;
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Read again on each resume because OnPause may have cleared it.
            IdAberto = Intent.GetStringExtra("packId");

            ExibirInformacoes();

            DisposeOnPause(DataContext.Current.ObserveChanges(() => RunOnUiThread(ExibirInformacoes)));
        }

        protected override void OnPause()
        {
            base.OnPause();

            // Cleared only when it still holds this activity's pack, so an id set by another
            // instance is left alone.
            if (IdAberto == Intent.GetStringExtra("packId"))
                IdAberto = null;

            StopRinging();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            StopRinging();
            // StopRinging runs first so playback and vibration are halted before the objects are
            // released.
            _ringtone.Dispose();
            _vibrator.Dispose();
        }

        private void StartRinging()
        {
            if (_isRinging)
                return;

            _isRinging = true;
            _ringtone.Play();

            if (_vibrator.HasVibrator)
                _vibrator.VibrateCompat(new long[] { 0, 1000, 1000 }, 0);
        }

        private void StopRinging()
        {
            if (!_isRinging)
                return;

            _isRinging = false;
            _ringtone.Stop();

            if (_vibrator.HasVibrator)
                _vibrator.Cancel();
        }

        /// <summary>
        /// Looked up on each call rather than cached, so it reflects the latest DataContext and
        /// returns null once the pack is removed.
        /// </summary>
        private Pack GetPack()
        {
            string packId = Intent.GetStringExtra("packId");
            return DataContext.Current.Packs.FirstOrDefault(p => p.GlobalId == packId);
        }

        private void ExibirInformacoes()
        {
            var pack = GetPack();
            if (pack == null)
            {
                // No pack with this id remains, so the screen closes instead of showing stale
                // data.
                Finish();
                return;
            }

            Title = $"Pack {pack.DataInicio:dd/MM/yyyy} - {pack.Nome}";

            // Lazy sequence, evaluated again by both All and Any below.
            var etapasAceitePendente = pack.OrdensServico.SelectMany(os => os.Etapas);
            // True only if every step awaits acceptance and none was refused; for a pack with no
            // steps All yields true, giving "Novo pack!".
            var todosNaoRecusados = etapasAceitePendente.All(e => DataContext.Current.GetValue(e, f => f.Situacao) == SituacaoEtapa.AguardandoAceite && !DataContext.Current.GetValue(e, f => f.RecusadaPeloBiker));

            _aceitarRecusarTexto.Text = todosNaoRecusados ? "Novo pack!" : "Novos itens no pack!";

            // The bar appears when at least one step is still pending acceptance.
            _aceitarRecusar.Visibility = etapasAceitePendente.Any(e => e.AceitePendente()) ? ViewStates.Visible : ViewStates.Gone;

            // Ringing follows the bar: it sounds while something awaits a decision and stops
            // otherwise.
            if (_aceitarRecusar.Visibility == ViewStates.Visible)
                StartRinging();
            else
                StopRinging();

            // Groups steps by stop; a missing key yields an empty group, so a stop without steps
            // counts 0, and key null collects steps with no stop. Steps with ParadaId A, A, null
            // give a count of 2 for A and one item under null.
            var etapasPorParada = pack.OrdensServico
                .SelectMany(ordemServico => ordemServico.Etapas, (ordemServico, etapa) => (pack, ordemServico, etapa))
                .ToLookup(x => x.etapa.ParadaId);

            // Order is header, a "Paradas (n)" title only when stops exist, the stops by Posicao
            // only while expanded, then grouped service-order items for steps without a stop.
            var items =
                Enumerable.Empty<RecyclerItem>().Concat(
                new[]
                {
                    RecyclerView<Pack, PackHeaderViewHolder>.With(pack)
                })
                .Concat(!pack.Paradas.Any() ? Enumerable.Empty<RecyclerItem>() : new RecyclerItem[]
                {
                    RecyclerView<TituloViewHolderData, TituloViewHolder>.With(new TituloViewHolderData
                    {
                        Texto = $"Paradas ({pack.Paradas.Count})",
                        Expanded = _paradasExpandido,
                        ShowExpandIcon = true,
                        OnClick = () =>
                        {
                            // Toggles the section and re-renders at once; the flag lives in the
                            // field, so later renders keep it.
                            _paradasExpandido = !_paradasExpandido;
                            ExibirInformacoes();
                        }
                    })
                })
                .Concat(!_paradasExpandido ? Enumerable.Empty<RecyclerItem>() : pack.Paradas.OrderBy(x => x.Posicao).SelectMany(x => new RecyclerItem[]
                {
                    RecyclerView<ParadaViewHolderData, ParadaViewHolder>.With(new ParadaViewHolderData
                    {
                        Pack = pack,
                        Parada = x,
                        QtdeEtapas = etapasPorParada[x.GlobalId].Count()
                    })
                }))
                .Concat(etapasPorParada[null].ToGroupedOSRecyclerItems(_situacoesCongeladas, _situacoesExpandidas, ExibirInformacoes))
                .ToArray();

            _listView.SetRecyclerItems(items);

            // The warning shows when no time period is open today; its text depends on the
            // employee's TipoVinculo.
            var periodoPonto = DataContext.Current.ObterPeriodoPontoAbertoHoje();
            if (DataContext.Current.DadosFuncionario.TipoVinculo == TipoVinculo.Avulso)
                _avisoTexto.Text = "Fique disponível para poder executar o Pack";
            else
                _avisoTexto.Text = "Comece a trabalhar para poder executar o Pack";
            _aviso.Visibility = periodoPonto == null ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Starts expanded; not saved in the Bundle, so a new activity starts expanded again.
        /// </summary>
        bool _paradasExpandido = true;

        /// <summary>
        /// Passed unchanged, along with the next set, to ToGroupedOSRecyclerItems on every render.
        /// </summary>
        private readonly HashSet<SituacaoEtapa> _situacoesCongeladas = new HashSet<SituacaoEtapa>
        {
            SituacaoEtapa.Concluido,
        };

        private readonly HashSet<SituacaoEtapa> _situacoesExpandidas = new HashSet<SituacaoEtapa>
        {
            SituacaoEtapa.Concluido,
            SituacaoEtapa.AguardandoInicio,
            SituacaoEtapa.AguardandoAceite
        };

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.base_menu, menu);

            TintMenuIcons(menu);

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Sync runs without being awaited; the base call still follows for every item.
            if (item.ItemId == Resource.Id.update)
                ThreadHelper.Forget(UpdateData());

            return base.OnOptionsItemSelected(item);
        }

        private async Task UpdateData()
        {
            // The dialog is dismissed on both success and failure; a failure shows the exception
            // message.
            var progressDialog = ProgressHelper.Show(this, "Sincronizando", "Sincronizando dados...");

            try
            {
                await DataContext.Current.Sincronizar();
                progressDialog.Dismiss();
            }
            catch (Exception ex)
            {
                progressDialog.Dismiss();
                new AndroidX.AppCompat.App.AlertDialog.Builder(this)
                    .SetTitle("Erro ao sincronizar")
                    .SetMessage(ex.Message)
                    .SetPositiveButton("Ok", (o2, e2) => { })
                    .Show();
            }
        }

        private void Aceitar(object o, EventArgs e)
        {
            // With no AceiteEtapa occurrence configured the button does nothing.
            var ocorrencia = DataContext.Current.ObterOcorrenciaSistema(OcorrenciaSistema.AceiteEtapa);
            if (ocorrencia == null)
                return;

            var pack = GetPack();
            // Steps are captured when the dialog opens; the count in the message covers all steps,
            // not only pending ones.
            var etapas = pack.OrdensServico.SelectMany(os => os.Etapas).ToArray();

            new AlertDialog.Builder(this)
                .SetTitle("Confirmação aceite")
                .SetMessage($"Deseja aceitar o pack de serviço? Você é responsável pelos produtos de todas as {etapas.Length} etapas")
                .SetPositiveButton("Sim", (o3, e3) =>
                {
                    foreach (var etapa in etapas)
                    {
                        // Only pending steps get a record, each with its own UUID, the current
                        // time, and the last known location, whose coordinates stay null when none
                        // is available.
                        if (etapa.AceitePendente())
                        {
                            var location = LocationHelper.GetLastKnownLocation();

                            DataContext.Current.RegistrarOcorrencia(new RegistroOcorrencia
                            {
                                UUID = Guid.NewGuid(),
                                ExecucaoGlobalId = etapa.GlobalId,
                                DataHora = DateTime.Now,
                                OcorrenciaId = ocorrencia.Id,
                                Latitude = location?.Latitude,
                                Longitude = location?.Longitude
                            });

                            // The step's state changes only when the occurrence defines a
                            // NovaSituacao; otherwise just the record is stored.
                            if (ocorrencia.NovaSituacao != null)
                                DataContext.Current.SetValue(etapa, f => f.Situacao, ocorrencia.NovaSituacao.Value, true);
                        }
                    }

                    // Triggers the observer from OnResume, so the list, bar and ringing are
                    // recomputed from the new values.
                    DataContext.Current.NotifyChanges();
                    DataContext.Current.ProcessarPendencias();
                })
                .SetNegativeButton("Não", (o3, e3) => { })
                .SetCancelable(false)
                .Show();
        }

        private void Recusar(object o, EventArgs e)
        {
            var pack = GetPack();
            var etapas = pack.OrdensServico.SelectMany(os => os.Etapas).ToArray();

            new AlertDialog.Builder(this)
                .SetTitle("Confirmação recusa")
                .SetMessage("Deseja recusar todo o pack?")
                .SetPositiveButton("Sim", (o3, e3) =>
                {
                    foreach (var etapa in etapas)
                    {
                        if (etapa.AceitePendente())
                            DataContext.Current.SetValue(etapa, f => f.RecusadaPeloBiker, true, false);
                    }

                    DataContext.Current.NotifyChanges();

                    // The screen closes right after refusal, before ProcessarPendencias runs.
                    Finish();
                    DataContext.Current.ProcessarPendencias();
                })
                .SetNegativeButton("Não", (o3, e3) => { })
                .SetCancelable(false)
                .Show();
        }
    }
}
