/*
 * Shows one service order, looked up from the pack and order ids in the launching intent, as a
 * recycler list; it lets the user accept or refuse the order's stages that are pending acceptance.
 * OnResume records the open order id, draws the screen and subscribes to DataContext changes, so
 * every change redraws it through ExibirInformacoes until the next pause. While the accept/refuse
 * panel is visible, a tone plays and the device vibrates; OnPause and OnDestroy stop both.
 * Accepting and refusing write changes through DataContext, call NotifyChanges once, then call
 * ProcessarPendencias.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Media;
using AndroidX.RecyclerView.Widget;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Helpers;
using EvneNor.AppAndroid.ViewHolders;
using EvneNor.Domain;
using EvneNor.Mobile.Contract.TransferObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvneNor.AppAndroid.Activities;

/// <summary>
/// Listing orientation and screen size here keeps rotation from recreating the activity, so the
/// ringing state and the expand flags stay as they are.
/// </summary>
[Activity(Label = "Ordem de Serviço", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
public class OrdemServicoActivity : BaseActivity
{
    [FindView(Resource.Id.aceitar_button)]
    readonly Android.Widget.Button? _aceitarButton;

    [FindView(Resource.Id.recusar_button)]
    readonly Android.Widget.Button _recusarButton;

    [FindView(Resource.Id.aceitarrecusar_textView)]
    readonly Android.Widget.TextView? _aceitarRecusarTexto;

    [FindView(Resource.Id.aceitarrecusar_layout)]
    readonly Android.Views.View? _aceitarRecusar;

    [FindView(Resource.Id.aviso_layout)]
    readonly Android.Views.View? _aviso;

    [FindView(Resource.Id.aviso_textView)]
    readonly Android.Widget.TextView? _avisoTexto;

    [FindView(Resource.Id.list_view)]
    readonly RecyclerView _listView;

    // Estado de toque
    Ringtone? _ringtone;
    Android.OS.Vibrator? _vibrator;
    /// <summary>
    /// Guards StartRinging and StopRinging, so each redraw that keeps the panel visible does not
    /// restart the tone or the vibration.
    /// </summary>
    bool _isRinging;

    /// <summary>
    /// Passed, together with the set below, to ToGroupedEtapaRecyclerItems only when the order is
    /// of a deposit type; SolicitacaoSuperada is in both sets.
    /// </summary>
    readonly HashSet<SituacaoEtapa> _situacoesCongeladas = new HashSet<SituacaoEtapa>
    {
        SituacaoEtapa.SolicitacaoSuperada
    };

    readonly HashSet<SituacaoEtapa> _situacoesExpandidas = new HashSet<SituacaoEtapa>
    {
        SituacaoEtapa.SolicitacaoSuperada,
        SituacaoEtapa.SolicitacaoConfirmada,
        SituacaoEtapa.AceiteAutomatico
    };

    /// <summary>
    /// The title-row clicks toggle these flags and redraw the list; stages start expanded and
    /// deposits start collapsed.
    /// </summary>
    bool _etapasExpandido = true;
    bool _depositosExpandido;

    /// <summary>
    /// Static so other code can read which order is on screen; OnPause clears it only if it still
    /// holds this activity's id, so a newer instance that already set its own id keeps it.
    /// </summary>
    public static string IdAberto { get; private set; }

    protected override void OnCreate(Android.OS.Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        // Lets an incoming order turn the screen on and appear over the lock screen.
        Window.AddFlags(
               Android.Views.WindowManagerFlags.TurnScreenOn |
               Android.Views.WindowManagerFlags.ShowWhenLocked |
               Android.Views.WindowManagerFlags.DismissKeyguard);

        SetContentView(Resource.Layout.OrdemServico);

        // Builds an android.resource URI to the raw notification sound in this app's package.
        var uri = Android.Net.Uri.Parse("android.resource://" + PackageName + "/" + Resource.Raw.new_notification);
        _ringtone = RingtoneManager.GetRingtone(this, uri);
        _vibrator = VibratorHelper.GetVibrator(this);

        _listView.SetLayoutManager(new LinearLayoutManager(this));
        _aceitarButton.Click += AceitarButton_Click;

        _recusarButton.Click += (o, e) =>
        {
            new Android.App.AlertDialog.Builder(this)
            .SetTitle("Confirmação recusa")
            .SetMessage("Deseja recusar as etapas atribuídas a você?")
            .SetPositiveButton("Sim", (o, e) =>
            {
                // The order is read again when the user confirms, so the refusals apply to the
                // stages still pending at that moment.
                var (_, os) = GetPackEOrdemServico();
                // One NotifyChanges follows the refusals, so observers redraw once.
                foreach (var etapa in os.Etapas.Where(e => e.AceitePendente()))
                    DataContext.Current.SetValue(etapa, et => et.RecusadaPeloBiker, true, local: false);

                DataContext.Current.NotifyChanges();
                // The activity closes before the pending work is processed.
                Finish();

                DataContext.Current.ProcessarPendencias();
            })
            .SetNegativeButton("Não", (o, e) => { })
            .SetCancelable(false)
            .Show();
        };
    }

    protected override void OnResume()
    {
        base.OnResume();
        // Read on every resume, so the id matches this activity's intent.
        IdAberto = Intent.GetStringExtra("ordemServicoId");

        ExibirInformacoes();

        // The subscription is disposed on pause, so redraws happen only while the screen is in
        // front; the callback goes through RunOnUiThread because ExibirInformacoes touches views.
        DisposeOnPause(DataContext.Current.ObserveChanges(() =>
        {
            RunOnUiThread(ExibirInformacoes);
        }));
    }

    protected override void OnPause()
    {
        base.OnPause();
        if (IdAberto == Intent.GetStringExtra("ordemServicoId"))
            IdAberto = null;

        StopRinging();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        // Stops playback before the ringtone and vibrator are disposed.
        StopRinging();

        _ringtone.Dispose();
        _vibrator.Dispose();
    }

    private void StartRinging()
    {
        if (!_isRinging)
        {
            _isRinging = true;
            _ringtone.Play();

            if (_vibrator.HasVibrator)
                VibratorHelper.VibrateCompat(_vibrator, new long[] { 0, 1000, 1000 }, 0);
        }
    }

    private void StopRinging()
    {
        if (_isRinging)
        {
            _isRinging = false;

            _ringtone.Stop();
            
            if (_vibrator.HasVibrator)
                _vibrator.Cancel();
        }
    }

    (Pack pack, OrdemServico ordemServico) GetPackEOrdemServico()
    {
        var packId = Intent.GetStringExtra("packId");
        var ordemServicoId = Intent.GetStringExtra("ordemServicoId");
        // Both ids come from the intent; the order returned can be null, which ExibirInformacoes
        // handles by closing the screen.
        return DataContext.Current.ObterOrdemServicoPorId(packId, ordemServicoId);
    }

    public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
    {
        MenuInflater.Inflate(Resource.Menu.orderserviceview, menu);
        TintMenuIcons(menu);
        return true;
    }

    public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
    {
        if (item.ItemId == Resource.Id.action_update)
            ThreadHelper.Forget(UpdateData());

        return base.OnOptionsItemSelected(item);
    }

    private async Task UpdateData()
    {
        var progressDialog = ProgressHelper.Show(this, "Sincronizando", "Sincronizando dados...");
        try
        {
            await DataContext.Current.Sincronizar(true);
            // The dialog is dismissed on success and on failure; a failure also shows the
            // exception message.
            progressDialog.Dismiss();
        }
        catch (Exception ex)
        {
            progressDialog.Dismiss();

            new AndroidX.AppCompat.App.AlertDialog.Builder(this)
                .SetTitle("Erro ao sincronizar")
                .SetMessage(ex.Message)
                .SetPositiveButton("Ok", (o, e) => { })
                .Show();
        }
    }

    private void ExibirInformacoes()
    {
        var (pack, ordemServico) = GetPackEOrdemServico();

        if (ordemServico == null)
        {
            // The order is not found, so there is nothing to show and the screen closes.
            Finish();
            return;
        }

        // True only when every stage is SolicitacaoConfirmada and not refused, e.g. two confirmed
        // stages give "Nova Ordem de serviço!", but if one of them is refused the text is "Novas
        // etapas!".
        var visualizacaoBloqueada = ordemServico.Etapas
                .All(e => DataContext.Current.GetValue(e, et => et.Situacao) == SituacaoEtapa.SolicitacaoConfirmada && !DataContext.Current.GetValue(e, et => et.RecusadaPeloBiker));

        _aceitarRecusarTexto.Text = visualizacaoBloqueada ? "Nova Ordem de serviço!" : "Novas etapas!";
        _aceitarRecusar.Visibility = ordemServico.AceitePendente() ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;


        // Ringing follows the panel's visibility, which follows the order's pending acceptance.
        if (_aceitarRecusar.Visibility == Android.Views.ViewStates.Visible)
        {
            StartRinging();
        }
        else
        {
            StopRinging();
        }

        var operacaoAberta = DataContext.Current.ObterPeriodoPontoAbertoHoje();
        if (DataContext.Current.DadosFuncionario.TipoVinculo == TipoVinculo.Avulso)
            _avisoTexto.Text = "Fique disponível para poder executar a OS";
        else
            _avisoTexto.Text = "Comece a trabalhar para poder executar a OS";

        // The warning is shown only while no work period is open today; its text depends on the
        // employment type.
        _aviso.Visibility = operacaoAberta == null ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;

        Title = $"OS {ordemServico.Numero}";

        // The list is a header, then a deposit section or a stage section depending on the order
        // type, then a closing divider.
        var view = new List<RecyclerItem>()
        {
            OrdemServicoHeaderViewHolder.With((ordemServico))
        };
        if (ordemServico.Tipo == TipoOrdemServico.EntregaDeposito || ordemServico.Tipo == TipoOrdemServico.ColetaDeposito)
        {
            view.Add(HDividerViewHolder.With(true));

            view.Add(TituloViewHolder.With(new TituloViewHolderData
            {
                Texto = $"Depósitos ({ordemServico.Depositos.Count})",
                Expanded = _depositosExpandido,
                ShowExpandIcon = true,
                OnClick = () =>
                {
                    // Flips the flag and rebuilds the whole list from current data.
                    _depositosExpandido = !_depositosExpandido;
                    ExibirInformacoes();
                }
            }));

            if (_depositosExpandido)
                view.AddRange(ordemServico.Depositos.Select(d =>
                DepositoViewHolder.With(new DepositoViewHolderData
                {
                    Pack = pack,
                    OrdemServico = ordemServico,
                    Deposito = d,
                    MostrarOS = false
                })));
        }

        if (ordemServico.Tipo == TipoOrdemServico.EntregaDeposito || ordemServico.Tipo == TipoOrdemServico.ColetaDeposito)
        {
            // The default arm cannot be reached, because the enclosing condition admits only these
            // two types.
            var textoCabecalho = ordemServico.Tipo switch
            {
                TipoOrdemServico.EntregaDeposito => "Entregas",
                TipoOrdemServico.ColetaDeposito => "Coletas",
                _ => throw new NotImplementedException()
            };

            // Each stage goes in with its pack and order; ExibirInformacoes is passed as the
            // callback the grouped items use to redraw.
            view.AddRange(ordemServico.Etapas.Select(e => (pack, ordemServico, etapa: e)).ToGroupedEtapaRecyclerItems(textoCabecalho, _situacoesCongeladas, _situacoesExpandidas, ExibirInformacoes));
        }
        else
        {
            view.Add(HDividerViewHolder.With(true));

            view.Add(TituloViewHolder.With(new TituloViewHolderData
            {
                Texto = $"Etapas {ordemServico.Etapas.Count}",
                Expanded = _etapasExpandido,
                ShowExpandIcon = true,
                OnClick = () =>
                {
                    _etapasExpandido = !_etapasExpandido;
                    ExibirInformacoes();
                }
            }));

            if (_etapasExpandido)
                view.AddRange(ordemServico.Etapas.Select(e =>
                EtapaViewHolder.With(new EtapaViewHolderData
                {
                    Pack = pack,
                    OrdemServico = ordemServico,
                    Etapa = e,
                    MostrarOS = false,
                    Distancia = e.CalcularDistanciaPendente()
                })));
        }

        view.Add(HDividerViewHolder.With(true));

        _listView.SetRecyclerItems(view);
    }

    private void AceitarButton_Click(object o, EventArgs e)
    {
        var ocor = DataContext.Current.ObterOcorrenciaSistema(OcorrenciaSistema.OrdemServicoRecebida);
        // Without this system occurrence type, accepting does nothing and the panel stays visible.
        if (ocor == null)
            return;

        var (_, os) = GetPackEOrdemServico();
        foreach (var etapa in os.Etapas.Where(e => e.AceitePendente()))
        {
            // A new location is read for each stage; when none is known, latitude and longitude
            // are stored as null.
            var location = LocationHelper.GetLastKnownLocation();
            var ro = new RegistroOcorrencia
            {
                UUID = Guid.NewGuid(),
                ExecucaoGlobalId = etapa.GlobalId,
                DataHora = DateTime.Now,
                OcorrenciaId = ocor.Id,
                Latitude = location?.Latitude,
                Longitude = location?.Longitude,
            };

            DataContext.Current.RegistrarOcorrencia(ro);

            // The stage's situation changes only when the occurrence type defines a new one.
            if (ocor.NovaSituacao != null)
                DataContext.Current.SetValue(etapa, e => e.Situacao, ocor.NovaSituacao.Value);
        }

        // One NotifyChanges after the loop, so observers redraw once for all accepted stages.
        DataContext.Current.NotifyChanges();

        // Forçar o processamento de pendências imediatamente.
        DataContext.Current.ProcessarPendencias();
    }
}
