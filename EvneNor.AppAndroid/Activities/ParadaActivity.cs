/*
 * Shows one stop of a chosen pack as a list: a header, the pack's service-order steps that belong
 * to that stop grouped by situation, and a closing divider. The pack and stop ids come from the
 * launching intent and are resolved through the shared data context. The list is rebuilt on every
 * resume and on each change the data context reports, and that change subscription is handed to
 * DisposeOnPause. A menu action runs a sync behind a progress dialog and shows any failure message
 * in an alert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Helpers;
using EvneNor.AppAndroid.ViewHolders;
using EvneNor.Domain;
using EvneNor.Mobile.Contract.TransferObjects;

namespace EvneNor.AppAndroid.Activities
{
    [Activity(Label = "Parada", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class ParadaActivity : BaseActivity
    {
        [FindView(Resource.Id.list)]
        readonly RecyclerView _listView;

        [FindView(Resource.Id.aviso)]
        readonly View _aviso;

        [FindView(Resource.Id.avisoTexto)]
        readonly TextView _avisoTexto;

        /// <summary>
        /// Passed to the grouping helper together with the expanded set; ProdutividadeZerada
        /// appears in both sets.
        /// </summary>
        readonly HashSet<SituacaoEtapa> _situacoesCongeladas
            = new HashSet<SituacaoEtapa>
            {
                SituacaoEtapa.ProdutividadeZerada,
            };

        readonly HashSet<SituacaoEtapa> _situacoesExpandidas
            = new HashSet<SituacaoEtapa>
            {
                SituacaoEtapa.ProdutividadeZerada,
                SituacaoEtapa.EmExecucao,
                SituacaoEtapa.Executada,
            };

        protected override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // These flags let the page appear over the lock screen and wake the display when it
            // opens.
            Window?.AddFlags(WindowManagerFlags.ShowWhenLocked | WindowManagerFlags.TurnScreenOn | WindowManagerFlags.DismissKeyguard);

            SetContentView(Resource.Layout.paradaPage);

            // The layout manager is set once here, while ExibirInformacoes replaces the items on
            // each refresh.
            _listView!.SetLayoutManager(new LinearLayoutManager(this));
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Renders immediately so changes made while paused are shown, then subscribes; change
            // callbacks may arrive off the UI thread, so they are marshalled with RunOnUiThread
            // before touching views.
            ExibirInformacoes();

            DisposeOnPause(DataContext.Current
                .ObserveChanges(() => RunOnUiThread(ExibirInformacoes)));
        }

        public override bool OnCreateOptionsMenu(IMenu? menu)
        {
            MenuInflater.Inflate(Resource.Menu.updateMenu, menu);

            TintMenuIcons(menu!);

            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem? item)
        {
            // The sync is fire-and-forget, so the menu handler returns at once without waiting for
            // it to finish.
            if (item!.ItemId == Resource.Id.atualizar) UpdateData()
                    .Forget();

            return base.OnOptionsItemSelected(item!);
        }

        private async Task UpdateData()
        {
            var progressDialog = ProgressHelper.Show(this, "Sincronizando", "Sincronizando dados...");

            try
            {
                await DataContext.Current.Sincronizar(true);

                progressDialog.Dismiss();
            }
            catch (Exception exc)
            {
                // The dialog is dismissed on both paths so a failed sync does not leave it on
                // screen.
                progressDialog.Dismiss();

                new AndroidX.AppCompat.App.AlertDialog.Builder(this)
                    .SetTitle("Erro ao sincronizar")
                    .SetMessage(exc.Message)
                    .SetPositiveButton("Ok", (o, e) => {})
                    .Show();
            }
        }

        private void ExibirInformacoes()
        {
            (var packEscolhido, var paradaAtual) = GetPackEParada();
            
            // If the lookup finds no stop, for example after a sync removed it, the activity
            // closes itself instead of rendering.
            if (paradaAtual == null)
            {
                Finish();
                return;
            }

            Title = paradaAtual.Nome;

            var ponto = DataContext.Current.ObterPeriodoPontoAbertoHoje();
            if (DataContext.Current.DadosFuncionario.TipoVinculo == TipoVinculo.Avulso)
            {
                _avisoTexto!.Text = "Fique disponível para poder executar os itens";
            }
            else
            {
                _avisoTexto!.Text = "Comece a trabalhar para poder executar os itens";
            }

            // The warning is shown only while no open punch period exists today; its text depends
            // on the employee's link type.
            _aviso.Visibility = ponto != null ? ViewStates.Gone : ViewStates.Visible;

            // Steps from every service order are flattened with their pack and order, then kept
            // only when ParadaId equals the stop's GlobalId; ExibirInformacoes is passed as a
            // callback so the grouped items can trigger a rebuild.
            var items = Enumerable
                .Empty<RecyclerItem>()
                .Concat(new RecyclerItem[] { RecyclerView<Parada, ParadaHeaderViewHolder>.With(paradaAtual) })
                .Concat(packEscolhido.OrdensServico
                    .SelectMany(os => os.Etapas, (OrdemServico ordemServico, Etapa etapa) => (packEscolhido, ordemServico, etapa))
                    .Where(x => x.etapa.ParadaId == paradaAtual.GlobalId)
                    .ToGroupedEtapaRecyclerItems(
                        "Etapas",
                        _situacoesCongeladas,
                        _situacoesExpandidas,
                        ExibirInformacoes,
                        true))
                .Concat(new RecyclerItem[] { RecyclerView<bool, HDividerViewHolder>.With(true) })
                .ToArray();

            _listView!.SetRecyclerItems(items);
        }

        private (Pack packEscolhido, Parada paradaAtual) GetPackEParada()
        {
            // GetStringExtra yields null when an extra is absent, and that null is passed on to
            // ObterParadaPorId.
            string packId = Intent.GetStringExtra("packId");

            string paradaId = Intent.GetStringExtra("paradaId");

            (var pack, var parada) = DataContext.Current.ObterParadaPorId(packId, paradaId);

            return (pack, parada);
        }
    }
}
