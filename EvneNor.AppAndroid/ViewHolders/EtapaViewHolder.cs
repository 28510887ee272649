/*
 * Binds one stop ("etapa") of a service order to a card and lets the user act on it. UpdateView
 * reads the current Data, decides whether a blocking overlay covers the card, and builds the
 * address, status and an HTML list of details with inline icons. It also fills a nested list of
 * the stop's records and sets up to two buttons for adding an "ocorrencia". The constructor wires
 * click listeners once, while UpdateView reassigns the button handlers on every bind. A button
 * click leads through one or two Selecionar dialogs to AdicionarOcorrencia, which opens
 * RegistrarOcorrenciaActivity for a result.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Text;
using AndroidX.RecyclerView.Widget;
using EvneNor.AppAndroid.Activities;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Helpers;
using EvneNor.Domain;
using EvneNor.Mobile.Contract.TransferObjects;
using L3;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace EvneNor.AppAndroid.ViewHolders
{
    /// <summary>
    /// The FindView fields are used in the constructor right after base(view), so they must already
    /// be set when the base constructor returns.
    /// </summary>
    public class EtapaViewHolder : RecyclerView<EtapaViewHolderData, EtapaViewHolder>, IRecyclerView
    {
        [FindView(Resource.Id.ordemServicoLayout)]
        readonly View _ordemServicoLayout;
        [FindView(Resource.Id.ordemServicoDivider)]
        readonly View _ordemServicoDivider;
        [FindView(Resource.Id.ordemServicoTextView)]
        readonly TextView _ordemServicoTextView;
        [FindView(Resource.Id.openOSButton)]
        readonly ImageButton _openOSButton;
        [FindView(Resource.Id.numeroTextView)]
        readonly TextView _numeroTextView;
        [FindView(Resource.Id.enderecoTextView)]
        readonly TextView _enderecoTextView;
        [FindView(Resource.Id.mapButton)]
        readonly ImageButton _mapButton;
        [FindView(Resource.Id.situacaoTextView)]
        readonly TextView _situacaoTextView;
        [FindView(Resource.Id.informacoesTextView)]
        readonly TextView _informacoesTextView;
        [FindView(Resource.Id.ocorrenciasTitle)]
        readonly View _ocorrenciasTitle;
        [FindView(Resource.Id.ocorrenciasChevron)]
        readonly View _ocorrenciasChevron;
        [FindView(Resource.Id.registroOcorrenciaList)]
        readonly RecyclerView _registroOcorrenciaList;
        [FindView(Resource.Id.disabledOverlay)]
        readonly View _disabledOverlay;
        [FindView(Resource.Id.adicionarOcorrencia1Button)]
        readonly Button _adicionarOcorrencia1Button;
        [FindView(Resource.Id.adicionarOcorrencia2Button)]
        readonly Button _adicionarOcorrencia2Button;
        /// <summary>
        /// Kept on the holder, not in Data, so the expanded state follows this view rather than the
        /// item currently bound to it.
        /// </summary>
        bool _expanded = false;

        public static int ViewResourceId { get { return Resource.Layout.EtapaViewHolder; } }

        public static BoundRecyclerViewHolder Create(View view)
        {
            return new EtapaViewHolder(view);
        }

        /// <summary>
        /// UpdateView reassigns these on every bind and sets them to null when the matching button
        /// is hidden; the click listeners call them with ?. so a null handler makes a click do
        /// nothing.
        /// </summary>
        public Action? AdicionarOcorrencia1Handler { get; set; } = null;
        public Action? AdicionarOcorrencia2Handler { get; set; } = null;

        public EtapaViewHolder(View view)
            : base(view)
        {
            // The nested list needs a layout manager before it can lay out the records it gets in
            // UpdateView.
            _registroOcorrenciaList.SetLayoutManager(new LinearLayoutManager(view.Context));

            // Toggles the records list: the chevron turns to 180 degrees when expanded and back to
            // 0 over 250 ms, then UpdateView rebinds the whole card, which shows or hides the
            // list.
            _ocorrenciasTitle.Click += (o, e) =>
            {
                _expanded = !_expanded;
                _ocorrenciasChevron.Animate().Rotation(_expanded ? 180 : 0).SetDuration(250).Start();
                UpdateView();
            };

            _openOSButton.Click += (o, e) =>
            {
                var pack = Data.Pack;
                var os = Data.OrdemServico;
                var intent = new Intent(view.Context, typeof(OrdemServicoActivity));
                // Pack may be null, so "packId" can carry null; OrdemServico is dereferenced
                // directly and must be set.
                intent.PutExtra("packId", pack?.GlobalId);
                intent.PutExtra("ordemServicoId", os.GlobalId);
                view.Context.StartActivity(intent);
            };

            _mapButton.Click += (o, e) =>
            {
                var etapa = Data.Etapa;
                // Invariant culture keeps a dot as decimal separator, so latitude -23.5 and
                // longitude -46.6 give "-23.5,-46.6"; a comma-decimal culture would give
                // "-23,5,-46,6" and the pair could not be split.
                var latitudeLongitude = string.Format(CultureInfo.InvariantCulture, "{0},{1}", etapa.Local.Latitude, etapa.Local.Longitude);
                var uri = new Android.Net.Uri.Builder()
                    .Scheme("google.navigation")
                    .AppendQueryParameter("q", latitudeLongitude)
                    .AppendQueryParameter("mode", "b")
                    .Build();
                var mapIntent = new Intent(Intent.ActionView, uri);
                // Restricts the navigation intent to the Google Maps app package instead of
                // letting the system choose a handler.
                mapIntent.SetPackage("com.google.android.apps.maps");
                (view.Context as Android.App.Activity).StartActivity(mapIntent);
            };

            // The lambdas read the handler properties at click time, so UpdateView can replace
            // them without subscribing again.
            _adicionarOcorrencia1Button.Click += (o, e) => AdicionarOcorrencia1Handler?.Invoke();
            _adicionarOcorrencia2Button.Click += (o, e) => AdicionarOcorrencia2Handler?.Invoke();
        }

        /// <summary>
        /// Sends the global ids of pack (possibly null), order and stop plus the chosen ocorrencia
        /// Id; the result with request code 1 goes to the hosting Activity, not to this holder.
        /// </summary>
        protected void AdicionarOcorrencia(OcorrenciaExecucao ocorrencia)
        {
            var pack = Data.Pack;
            var os = Data.OrdemServico;
            var etapa = Data.Etapa;
            var intent = new Intent(ItemView.Context, typeof(RegistrarOcorrenciaActivity));
            intent.PutExtra("packGlobalId", pack?.GlobalId);
            intent.PutExtra("ordemServicoGlobalId", os.GlobalId);
            intent.PutExtra("etapaGlobalId", etapa.GlobalId);
            intent.PutExtra("novaOcorrenciaId", ocorrencia.Id);
            (ItemView.Context as Android.App.Activity).StartActivityForResult(intent, 1);
        }

        protected override void UpdateView()
        {
            var pack = Data.Pack;
            var os = Data.OrdemServico;
            var etapa = Data.Etapa;
            var mostrarOS = Data.MostrarOS;
            var distancia = Data.Distancia;

            var situacao = etapa.ObterSituacao();
            // When the stop was refused by the biker, this flag overrides the normal status label
            // and background below.
            var isDevolucao = DataContext.Current.GetValue<Etapa, bool>(etapa, et => et.RecusadaPeloBiker);
            var openPeriodoPonto = DataContext.Current.ObterPeriodoPontoAbertoHoje();

            var aceitePendente = etapa.AceitePendente();

            // True only for Entrega orders whose stop is Recusada or CancelamentoSolicitado and is
            // not the order's next sequential stop; a refused stop that is next in sequence stays
            // enabled.
            var disableProsseguirOs = os.Tipo == TipoOrdemServico.Entrega &&
                (situacao == SituacaoEtapa.Recusada || situacao == SituacaoEtapa.CancelamentoSolicitado) &&
                etapa != os.ObterProximaEtapaSequencial();

            // The overlay shows if any of three holds: acceptance pending, no open "periodo ponto"
            // today, or disableProsseguirOs.
            _disabledOverlay.Visibility = aceitePendente || openPeriodoPonto == null || disableProsseguirOs ? ViewStates.Visible : ViewStates.Gone;

            _ordemServicoLayout.Visibility = mostrarOS ? ViewStates.Visible : ViewStates.Gone;
            _ordemServicoDivider.Visibility = mostrarOS ? ViewStates.Visible : ViewStates.Gone;
            _ordemServicoTextView.Text = $"OS {os.Numero} - {os.Cliente}";

            _numeroTextView.Text = etapa.Numero.ToString();
            // Empty parts are skipped, so Logradouro "Rua A" with an empty Numero gives "Rua A"
            // without a trailing comma; a distance of 3.25 then adds " (3.3km)" (N1, current
            // culture).
            _enderecoTextView.Text = string.Join(", ", new[] { etapa.Local.Logradouro, etapa.Local.Numero }.Where(s => !string.IsNullOrEmpty(s)));
            if (distancia != null)
            {
                _enderecoTextView.Text += $" ({distancia:N1}km)";
            }


            if (isDevolucao)
            {
                _situacaoTextView.Text = "Recusada pelo Biker";
                _situacaoTextView.Visibility = ViewStates.Visible;
                _situacaoTextView.Background = ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.devolvida_background);
            }
            else
            {
                _situacaoTextView.Text = situacao.GetEnumLabel();
                _situacaoTextView.Visibility = ViewStates.Visible;
                _situacaoTextView.Background = situacao.GetDrawable();
            }

            // Each entry is an HTML fragment whose img src is a drawable resource id with a height
            // query, handed as-is to ResourceImageGetter.
            var informacoes = new List<string>();

            var enderecoText = string.Join(", ", new[] { etapa.Local.Complemento, etapa.Local.Bairro, etapa.Local.Descricao, etapa.Local.Cidade }.Where(s => !string.IsNullOrEmpty(s)));
            if (!string.IsNullOrEmpty(enderecoText))
            {
                informacoes.Add($"<img src='{Resource.Drawable.Location_outline}?height=16' /> {enderecoText}");
            }
            if (etapa.NumeroDeposito != null)
            {
                var deposito = os.Depositos.FirstOrDefault(d => d.Numero == etapa.NumeroDeposito);
                // Only when the order has a matching deposit: with the order shown, the full
                // deposit address is listed; otherwise only the deposit number.
                if (mostrarOS && deposito != null)
                {
                    var depositoLabel = string.Join(", ", new[] { deposito.Local.Logradouro, deposito.Local.Numero, deposito.Local.Complemento, deposito.Local.Bairro, deposito.Local.Descricao, deposito.Local.Cidade }.Where(s => !string.IsNullOrEmpty(s)));
                    informacoes.Add($"<img src='{Resource.Drawable.File_box}?height=16' /> Depósito: {depositoLabel}");
                }
                else if (deposito != null)
                {
                    informacoes.Add($"<img src='{Resource.Drawable.File_box}?height=16' /> Depósito: <b>{etapa.NumeroDeposito}</b>");
                }
            }
            if (!string.IsNullOrEmpty(etapa.Contato))
            {
                informacoes.Add($"<img src='{Resource.Drawable.Contact_deskaddressbook}?height=16' /> {etapa.Contato}");
            }
            if (!string.IsNullOrEmpty(etapa.Agendamento))
            {
                informacoes.Add($"<img src='{Resource.Drawable.Calendar_48}?height=16' /> {etapa.Agendamento}");
            }
            if (!string.IsNullOrEmpty(etapa.Acoes))
            {
                informacoes.Add($"<img src='{Resource.Drawable.Category}?height=16' /> {etapa.Acoes}");
            }
            // N2 gives two decimals with the current culture's separators after the "R$" prefix.
            if (etapa.ValorBiker != null)
            {
                informacoes.Add($"<img src='{Resource.Drawable.Np_t_109955_0_00000000_000000_1}?height=16' /> Valor do Biker: R$ {etapa.ValorBiker:N2}");
            }
            if (etapa.ValorReceber != null)
            {
                informacoes.Add($"<img src='{Resource.Drawable.Np_t_109955_0_00000000_000000_1}?height=16' /> Receber OS: R$ {etapa.ValorReceber:N2}");
            }
            if (etapa.ValorRecolher != null)
            {
                informacoes.Add($"<img src='{Resource.Drawable.Np_t_109955_0_00000000_000000_1}?height=16' /> Recolher valor: R$ {etapa.ValorRecolher:N2}");
            }
            if (!string.IsNullOrEmpty(etapa.Observacoes))
            {
                informacoes.Add($"<img src='{Resource.Drawable.Observacoes}?height=16' /> {etapa.Observacoes}");
            }

            // One line per nota fiscal, each present part adding its own leading space: Numero
            // "123", Serie "1", QtdeVolumes 2 give "Nota Fiscal: 123 (Série 1) (2 volumes)"; with
            // nothing set the line is just "Nota Fiscal:".
            foreach (var nf in etapa.NotasFiscais)
            {
                var nfInfo = new StringBuilder();
                if (!string.IsNullOrWhiteSpace(nf.Numero))
                    nfInfo.Append($" {nf.Numero}");
                if (!string.IsNullOrWhiteSpace(nf.Serie))
                    nfInfo.Append($" (Série {nf.Serie})");
                if (nf.QtdeVolumes != null)
                    nfInfo.Append($" ({nf.QtdeVolumes} volumes)");
                informacoes.Add($"<img src='{Resource.Drawable.Np_receipt_1326674_000000}?height=16' /> Nota Fiscal:{nfInfo}");
            }

            foreach (var volume in etapa.Volumes)
            {
                var volumeInfo = new StringBuilder();
                if (!string.IsNullOrWhiteSpace(volume.Descricao))
                    volumeInfo.Append(" " + volume.Descricao);
                // The NF reference is added only when the stop has two or more notas fiscais and
                // the volume's NotaFiscalId matches one of them.
                if (volume.NotaFiscalId != null && etapa.NotasFiscais.Length > 1)
                {
                    var nf = etapa.NotasFiscais.FirstOrDefault(n => n.GlobalId == volume.NotaFiscalId);
                    if (nf != null)
                        volumeInfo.Append($" (NF {nf.Numero})");
                }

                informacoes.Add($"<img src='{Resource.Drawable.Detail}?height=16' /> Volume:{volumeInfo}");
            }

            // Entries are joined with <br /> and parsed in legacy mode; the view is hidden when no
            // entry was added.
            _informacoesTextView.TextFormatted = HtmlCompat.FromHtml(
                string.Join("<br />", informacoes),
                HtmlCompat.FromHtmlModeLegacy,
                new ResourceImageGetter(),
                null
            );
            _informacoesTextView.Visibility = informacoes.Count > 0 ? ViewStates.Visible : ViewStates.Gone;

            // Records are shown in the reverse of the order ObterRegistrosOcorrencia returns, and
            // the list is rebuilt on every bind.
            var recyclerItems = DataContext.Current.ObterRegistrosOcorrencia(etapa).Reverse().Select(r => RegistroOcorrenciaViewHolder.With(r)).ToArray();

            _registroOcorrenciaList.SetRecyclerItems(recyclerItems);
            _registroOcorrenciaList.Visibility = _expanded ? ViewStates.Visible : ViewStates.Gone;

            // GroupBy keeps the order in which keys first appear, so the ordering returned by
            // ObterOcorrenciasAplicaveisOrdenadas decides which group gets the first button.
            var gruposAplicaveis = os.ObterOcorrenciasAplicaveisOrdenadas(etapa).GroupBy(g => g.Item1, g => g.Item2).ToArray();

            // The first button is labeled with the first group's Nome and opens a dialog of that
            // group's ocorrencias.
            if (gruposAplicaveis.Length > 0)
            {
                var primeiroGrupo = gruposAplicaveis.First();
                _adicionarOcorrencia1Button.Visibility = ViewStates.Visible;
                _adicionarOcorrencia1Button.Text = primeiroGrupo.Key.Nome;

                AdicionarOcorrencia1Handler = () => Selecionar(primeiroGrupo.ToArray(), o => o.Nome, AdicionarOcorrencia);
            }
            else
            {
                _adicionarOcorrencia1Button.Visibility = ViewStates.Gone;
                AdicionarOcorrencia1Handler = null;
            }

            // With groups A, B, C the second button reads "Outros" and lists B and C; picking one
            // opens a second dialog of its ocorrencias. With exactly A and B it is labeled B and
            // opens B directly; with one group it is hidden.
            if (gruposAplicaveis.Length > 2)
            {
                _adicionarOcorrencia2Button.Visibility = ViewStates.Visible;
                _adicionarOcorrencia2Button.Text = "Outros";
                AdicionarOcorrencia2Handler = () => Selecionar(
                    gruposAplicaveis.Skip(1).ToArray(),
                    g => g.Key.Nome,
                    (grupo) => Selecionar(grupo.ToArray(), o => o.Nome, AdicionarOcorrencia));
            }
            else if (gruposAplicaveis.Length > 1)
            {
                var segundoGrupo = gruposAplicaveis[1];
                _adicionarOcorrencia2Button.Visibility = ViewStates.Visible;
                _adicionarOcorrencia2Button.Text = segundoGrupo.Key.Nome;

                AdicionarOcorrencia2Handler = () => Selecionar(segundoGrupo.ToArray(), o => o.Nome, AdicionarOcorrencia);
            }
            else
            {
                _adicionarOcorrencia2Button.Visibility = ViewStates.Gone;
                AdicionarOcorrencia2Handler = null;
            }
        }

        /// <summary>
        /// Builds the labels once in list order, so the tapped index maps back to the same element
        /// of ocorrencias.
        /// </summary>
        protected void Selecionar<T>(IList<T> ocorrencias, Func<T, string> label, Action<T> callback)
        {
            var pack = Data.Pack;
            var os = Data.OrdemServico;
            var etapa = Data.Etapa;

            var items = ocorrencias.Select(label).ToArray();

            new Android.App.AlertDialog.Builder(ItemView.Context)
                .SetTitle("Selecione")
                .SetItems(items, (sender, args) =>
                {
                    // args.Which is the tapped row index, used to fetch the element passed to the
                    // callback.
                    callback(ocorrencias[args.Which]);
                })
                .SetNeutralButton("Cancelar", (EventHandler<global::Android.Content.DialogClickEventArgs>)null)
                .SetCancelable(false)
                .Show();
        }
    }
}
