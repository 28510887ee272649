/*
 * Shows packs and service-order stages as one RecyclerView list that is rebuilt on every data
 * change while the fragment is resumed. An optional Packs header toggles whether packs are listed.
 * Stages from every service order are flattened and grouped by ToGroupedOSRecyclerItems, which
 * also gets the two situation sets and a callback that rebuilds the list.
 */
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
using System.Collections.Generic;
using System.Linq;

namespace EvneNor.AppAndroid.Fragments
{
    public class ListaOrdensServicoFragment : BaseFragment
    {
        /// <summary>
        /// Set through the FindView attribute, not in this class; OnViewCreated dereferences it
        /// only after the base call that resolves views.
        /// </summary>
        [Helpers.FindView(Resource.Id.listView)]
        private readonly RecyclerView? _listView;

        private readonly HashSet<SituacaoEtapa> _situacoesCongeladas = new() { SituacaoEtapa.ProntaPraEnviar };
        private readonly HashSet<SituacaoEtapa> _situacoesExpandidas = new() { SituacaoEtapa.ProntaPraEnviar, SituacaoEtapa.CienteInicial, SituacaoEtapa.Pendente };
        /// <summary>
        /// Starts expanded; flipped by the header click and kept only in this instance.
        /// </summary>
        private bool _packsExpandido = true;

        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            return inflater.Inflate(Resource.Layout.fragment_ordensservico, container, false);
        }

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            _listView!.SetLayoutManager(new LinearLayoutManager(Context));
            _listView!.AddItemDecoration(new DividerItemDecoration(Context, (int)Orientation.Vertical));
        }

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override void OnResume()
        {
            base.OnResume();

            ExibirInformacoes();

            // The subscription is disposed on pause; the direct call above covers changes made
            // while paused.
            DisposeOnPause(DataContext.Current.ObserveChanges(() => Helpers.ThreadHelper.RunOnUIThread(ExibirInformacoes)));
        }

        private void ExibirInformacoes()
        {
            IEnumerable<RecyclerItem> packs = Enumerable.Empty<RecyclerItem>();

            // The header only appears when there is at least one pack; its click flips the flag
            // and rebuilds the whole list.
            if (DataContext.Current.Packs.Any())
            {
                packs = new[]
                {
                    RecyclerView<TituloViewHolderData, TituloViewHolder>.With(new TituloViewHolderData { Texto = "Packs", Expanded = _packsExpandido, ShowExpandIcon = true, OnClick = () =>
                    {
                        _packsExpandido = !_packsExpandido;

                        ExibirInformacoes();
                    } })
                };
            }

            // Packs are ordered by situation display order, then start date, then name; each stage
            // is paired with its order and a null pack before grouping.
            var recyclerItems = packs
                .Concat(_packsExpandido ? DataContext.Current.Packs.OrderBy(x => x.ObterSituacao().ObterOrdemExibicao()).ThenBy(x => x.DataInicio).ThenBy(x => x.Nome).Select(RecyclerView<Pack, PackViewHolder>.With): Enumerable.Empty<RecyclerItem>())
                .Concat(DataContext.Current.OrdensServico.SelectMany(os => os.Etapas, (os, etapa) => (pack: default(Pack?), os, etapa)).ToGroupedOSRecyclerItems(_situacoesCongeladas, _situacoesExpandidas, () => ExibirInformacoes()))
                .ToArray();

            _listView!.SetRecyclerItems(recyclerItems);
        }
    }
}
