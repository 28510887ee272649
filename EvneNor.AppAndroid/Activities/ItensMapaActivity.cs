/*
 * Lists the deposits and stages from every service order whose location lies within a radius of a
 * point passed in the intent, grouped under collapsible headers, and shows a notice when no work
 * period is open today. OnCreate sets up the layout and the list's layout manager. OnResume reads
 * the point and radius, draws the list once, then subscribes to data changes so ExibirInformacoes
 * runs again on each change, with the subscription handed to DisposeOnPause. Header clicks flip an
 * expansion flag and rebuild the whole list. The sync menu item runs a synchronization behind a
 * progress dialog and reports failures in an alert.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Helpers;
using EvneNor.AppAndroid.ViewHolders;
using EvneNor.Domain;
using L3.Utils;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace EvneNor.AppAndroid.Activities
{
    /// <summary>
    /// Handling screen size and orientation changes here means rotation does not recreate the
    /// activity, so the expansion flags and the read extras survive it.
    /// </summary>
    [Activity(Label = "Itens do mapa", ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class ItensMapaActivity : BaseActivity
    {
        /// <summary>
        /// Center and radius of the search, refilled from the intent on every resume; the radius is
        /// compared against GeoUtils.ObterDistanciaMetros.
        /// </summary>
        private double _latitude;
        private double _longitude;
        private double _radius;

        [FindView(Resource.Id._list_view)]
        private readonly RecyclerView _listView;

        [FindView(Resource.Id._aviso)]
        private readonly View _aviso;

        [FindView(Resource.Id._aviso_texto)]
        private readonly TextView _avisoTexto;


        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Lets the activity appear over the lock screen, dismissing the keyguard and turning
            // the screen on.
            Window.AddFlags(
                WindowManagerFlags.DismissKeyguard
                | WindowManagerFlags.ShowWhenLocked
                | WindowManagerFlags.TurnScreenOn);

            SetContentView(Resource.Layout.activity_with_recycler_list_view);
            _listView.SetLayoutManager(new LinearLayoutManager(this));
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Missing extras default to 0 for the coordinates and 20 for the radius, so with no
            // radius extra only items closer than 20 to the point are listed.
            _latitude = Intent.GetDoubleExtra("latitude", 0);
            _longitude = Intent.GetDoubleExtra("longitude", 0);
            _radius = Intent.GetDoubleExtra("radius", 20);

            ExibirInformacoes();

            // The callback is wrapped in RunOnUiThread because it rebuilds views, which must
            // happen on the UI thread; the subscription is disposed on pause, so updates only
            // arrive while the activity is resumed.
            DisposeOnPause(DataContext.Current.ObserveChanges(() =>
            {
                RunOnUiThread(ExibirInformacoes);
            }));
        }

        /// <summary>
        /// Both sections start expanded; these flags live only in the instance and are flipped by
        /// the header click handlers.
        /// </summary>
        private bool _depositosExpandido = true;
        private bool _etapasExpandido = true;

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.menu_itens_mapa, menu);
            TintMenuIcons(menu);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.sincronizar_dados_button)
            {
                // Not awaited; UpdateData catches its own exceptions and shows them in a dialog.
                UpdateData().Forget();
            }

            // The base handler still runs for every item, including the sync button.
            return base.OnOptionsItemSelected(item);
        }

        private async Task UpdateData()
        {
            var progressDialog = ProgressHelper.Show(this, "Sincronizando", "Sincronizando dados...");
            try
            {
                await DataContext.Current.Sincronizar(true);
                progressDialog.Dismiss();
            }
            catch (Exception err)
            {
                // The progress dialog is dismissed on both the success and the failure path before
                // any error is shown.
                progressDialog.Dismiss();
                new AndroidX.AppCompat.App.AlertDialog.Builder(this)
                    .SetTitle("Erro ao sincronizar")
                    .SetMessage(err.Message)
                    .SetPositiveButton("Ok", (o2, e2) => { })
                    .Show();
            }

        }

        private void ExibirInformacoes()
        {
            // Flattens each order's deposits into tuples that keep their pack and order; items
            // lacking either coordinate are dropped first so the .Value reads below cannot fail,
            // and the check is strict, so an item exactly at the radius is excluded.
            var depositos = DataContext.Current.ObterTodasOrdensServico()
                .SelectMany(j => j.OrdemServico.Depositos, (j, deposito) => (j.Pack, j.OrdemServico, Deposito: deposito))
                .Where(x => x.Deposito.Local?.Latitude != null && x.Deposito.Local?.Longitude != null)
                .Where(x => GeoUtils.ObterDistanciaMetros(
                    x.Deposito.Local.Latitude.Value,
                    x.Deposito.Local.Longitude.Value,
                    _latitude, _longitude) < _radius)
                .ToArray();

            // Same filter as for deposits, applied to each order's stages.
            var etapas = DataContext.Current.ObterTodasOrdensServico()
              .SelectMany(j => j.OrdemServico.Etapas, (j, etapa) => (j.Pack, j.OrdemServico, Etapa: etapa))
              .Where(x => x.Etapa.Local?.Latitude != null && x.Etapa.Local?.Longitude != null)
              .Where(x => GeoUtils.ObterDistanciaMetros(
                  x.Etapa.Local.Latitude.Value,
                  x.Etapa.Local.Longitude.Value,
                  _latitude, _longitude) < _radius)
              .ToArray();

            // Built in order: divider, header and rows for deposits, the same for stages, then a
            // closing divider that is always present; a section with no matches adds neither
            // divider nor header. For example, 2 deposits and no stages, expanded, gives divider,
            // "Depósitos (2)" header, 2 deposit rows and the final divider, 5 items; collapsed,
            // the header keeps its count and the rows are omitted.
            var items = Enumerable.Empty<RecyclerItem>()
                .Concat(depositos.Length == 0 ? Enumerable.Empty<RecyclerItem>() : new RecyclerItem[] {
                    RecyclerView<bool, HDividerViewHolder>.With(true),
                    RecyclerView<TituloViewHolderData, TituloViewHolder>.With(new TituloViewHolderData
                    {
                        Texto = $"Depósitos ({depositos.Length})",
                        Expanded = _depositosExpandido,
                        ShowExpandIcon = true,
                        OnClick = () =>
                        {
                            // Toggles the section and rebuilds every item from fresh data rather
                            // than just hiding rows.
                            _depositosExpandido = !_depositosExpandido;
                            ExibirInformacoes();
                        }
                })})
                .Concat(_depositosExpandido
                    ? depositos.Select(x => RecyclerView<DepositoViewHolderData, DepositoViewHolder>.With(new DepositoViewHolderData
                    {
                        Pack = x.Pack,
                        OrdemServico = x.OrdemServico,
                        Deposito = x.Deposito,
                        MostrarOS = true
                    }))
                    : Enumerable.Empty<RecyclerItem>())
                .Concat(etapas.Length == 0 ? Enumerable.Empty<RecyclerItem>() : new RecyclerItem[] {
                    RecyclerView<bool, HDividerViewHolder>.With(true),
                    RecyclerView<TituloViewHolderData, TituloViewHolder>.With(new TituloViewHolderData
                    {
                        Texto = $"Etapas ({etapas.Length})",
                        Expanded = _etapasExpandido,
                        ShowExpandIcon = true,
                        OnClick = () =>
                        {
                            _etapasExpandido = !_etapasExpandido;
                            ExibirInformacoes();
                        }
                }) })
                .Concat(_etapasExpandido
                    ? etapas.Select(x => RecyclerView<EtapaViewHolderData, EtapaViewHolder>.With(new EtapaViewHolderData
                    {
                        Pack = x.Pack,
                        OrdemServico = x.OrdemServico,
                        Etapa = x.Etapa,
                        MostrarOS = true,
                        Distancia = x.Etapa.CalcularDistanciaPendente()
                    }))
                    : Enumerable.Empty<RecyclerItem>())
                .Concat(new RecyclerItem[]
                {
                    RecyclerView<bool, HDividerViewHolder>.With(true)
                })
                .ToArray();


            // Replaces the list contents with the freshly built items.
            _listView.SetRecyclerItems(items);

            var openPeriodoPonto = DataContext.Current.ObterPeriodoPontoAbertoHoje();
            // Workers with the Avulso bond type are asked to become available; all others are
            // asked to start working.
            _avisoTexto.Text = DataContext.Current.DadosFuncionario.TipoVinculo == TipoVinculo.Avulso
                ? "Fique disponível para poder executar os itens"
                : "Comece a trabalhar para poder executar os itens";
            // The notice is shown only when no clock period is open today.
            _aviso.Visibility = openPeriodoPonto == null ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
