/*
 * Binds the header of one service order: client, type, contact and a summary block, plus a menu
 * for recording when the service starts and ends. Start and end times are read, written and
 * checked for changes through DataContext.Current rather than on the order object itself, so
 * values set from this menu are what the header shows. The action button and menu entries apply
 * only to orders priced as ConformeExecutado. The time line also appears for other orders once
 * either time has a value.
 */
using Android.Views;
using AndroidX.Core.Content;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Helpers;
using EvneNor.Domain;
using EvneNor.Mobile.Contract.TransferObjects;
using EvneNor.Utils;
using L3;

namespace EvneNor.AppAndroid.ViewHolders;

public class OrdemServicoHeaderViewHolder : RecyclerView<OrdemServico, OrdemServicoHeaderViewHolder>, IRecyclerView
{
    [FindView(Resource.Id.acoesButton)]
    private readonly ImageButton _acoesButton;

    [FindView(Resource.Id.clienteTextView)]
    private readonly TextView _clienteTextView;

    [FindView(Resource.Id.tipoTextView)]
    private readonly TextView _tipoTextView;

    [FindView(Resource.Id.contatoTextView)]
    private readonly TextView _contatoTextView;

    [FindView(Resource.Id.informacoesTextView)]
    private readonly TextView _informacoesTextView;

    public static new int ViewResourceId => Resource.Layout.ordemServicoHeaderViewHolder;

    public static new BoundRecyclerViewHolder Create(View view)
    {
        return new OrdemServicoHeaderViewHolder(view);
    }

    public OrdemServicoHeaderViewHolder(View view) : base(view)
    {
        // The order is read from Data at tap time, so the menu acts on the order bound when the
        // button was pressed, even if an item is chosen later.
        _acoesButton.Click += (o, e) =>
        {
            var ordemServico = Data;

            var popupMenu = new PopupMenu(ItemView.Context, _acoesButton);
            popupMenu.MenuInflater.Inflate(Resource.Menu.ordem_servico_acoes, popupMenu.Menu);

            // Start is offered only while no start time exists. Finish is offered only once a
            // start exists and no finish does. Through this menu, the two are therefore recorded
            // in that order and each at most once.
            popupMenu.Menu.FindItem(Resource.Id.iniciarServico).SetVisible(
                ordemServico.Precificacao == PrecificacaoOrdemServico.ConformeExecutado
                && DataContext.Current.GetValue(ordemServico, os => os.InicioServico) is null
            );

            popupMenu.Menu.FindItem(Resource.Id.terminarServico).SetVisible(
                ordemServico.Precificacao == PrecificacaoOrdemServico.ConformeExecutado
                && DataContext.Current.GetValue(ordemServico, os => os.InicioServico) is not null
                && DataContext.Current.GetValue(ordemServico, os => os.TerminoServico) is null
            );

            popupMenu.MenuItemClick += (o2, e2) =>
            {
                switch (e2.Item.ItemId)
                {
                    case Resource.Id.iniciarServico:
                        {
                            // Stores what TempoUtils.ObterMinutosDia returns for the current local
                            // time; UpdateView later formats the same value with
                            // FormatarMinutosDia.
                            DataContext.Current.SetValue(
                                ordemServico,
                                os => os.InicioServico,
                                value: TempoUtils.ObterMinutosDia(DateTime.Now)
                            );

                            DataContext.Current.NotifyChanges();

                            // Marking the click handled consumes it. Any other item stays
                            // unhandled so other handlers can act on it.
                            e2.Handled = true;
                            break;
                        }
                    case Resource.Id.terminarServico:
                        {
                            DataContext.Current.SetValue(
                                ordemServico,
                                os => os.TerminoServico,
                                value: TempoUtils.ObterMinutosDia(DateTime.Now)
                            );

                            DataContext.Current.NotifyChanges();

                            e2.Handled = true;
                            break;
                        }
                    default:
                        {
                            e2.Handled = false;
                            break;
                        }
                }
            };

            popupMenu.Show();
        };
    }

    protected override void UpdateView()
    {
        var ordemServico = Data;

        // For other pricing modes the button is hidden, since both menu entries would be invisible
        // there anyway.
        _acoesButton.Visibility = ordemServico.Precificacao == PrecificacaoOrdemServico.ConformeExecutado ? ViewStates.Visible : ViewStates.Gone;

        _clienteTextView.Text = $"Cliente: {ordemServico.Cliente}";
        _tipoTextView.Text = $"Tipo: {ordemServico.Tipo.GetEnumLabel()}";
        _contatoTextView.Text = $"Contato: {ordemServico.Contato}";

        _contatoTextView.Visibility = ordemServico.Contato is null ? ViewStates.Gone : ViewStates.Visible;

        var informacoes = new List<string>();

        // The line is omitted when no stage carries a value.
        var totalValorBiker = ordemServico.Etapas.Sum(e => e.ValorBiker);
        // Sum skips null stage values. For example, 10.5, null and 4 give 14.50, printed with two
        // decimals in the current culture's number format.
        if (ordemServico.Etapas.Any(e => e.ValorBiker.HasValue))
            informacoes.Add($"Total do Biker: R$ {totalValorBiker:N2}");

        var inicioServico = DataContext.Current.GetValue(ordemServico, o => o.InicioServico);
        var terminoServico = DataContext.Current.GetValue(ordemServico, o => o.TerminoServico);

        // This line appears for ConformeExecutado orders even with no times, showing placeholders;
        // for other orders it appears only once a time is set.
        if (ordemServico.Precificacao == PrecificacaoOrdemServico.ConformeExecutado || inicioServico != null || terminoServico != null)
        {
            // Each time is coloured invalidText while DataContext.HasChange reports a change for
            // that field, otherwise secondaryText.
            string inicioHtmlColor = ColorHelper.ToHTMLColor(ContextCompat.GetColor(ItemView.Context,
                DataContext.Current.HasChange(ordemServico, o => o.InicioServico)
                    ? Resource.Color.invalidText
                    : Resource.Color.secondaryText
            ));

            string terminoHtmlColor = ColorHelper.ToHTMLColor(ContextCompat.GetColor(ItemView.Context,
                DataContext.Current.HasChange(ordemServico, o => o.TerminoServico)
                    ? Resource.Color.invalidText
                    : Resource.Color.secondaryText
            ));

            // The img src holds a drawable resource id plus a height query, which HtmlCompat
            // passes to ResourceImageGetter. A time with no value prints as "_".
            informacoes.Add($"<img src='{Resource.Drawable.baseline_timer_18}?height=16' /> Início: <font color='{inicioHtmlColor}'>{(inicioServico.HasValue ? inicioServico.FormatarMinutosDia() : "_")}</font>" +
                "&nbsp;&nbsp;" +
                $"<img src='{Resource.Drawable.baseline_timer_18}?height=16' /> Término: <font color='{terminoHtmlColor}'>{(terminoServico.HasValue ? terminoServico.FormatarMinutosDia() : "_")}</font>");
        }

        // The lines are parsed as HTML. The view is hidden only when no line was added: no stage
        // has a biker value, pricing is not ConformeExecutado, and neither time is set.
        _informacoesTextView.TextFormatted = AndroidX.Core.Text.HtmlCompat.FromHtml(string.Join("<br />", informacoes), AndroidX.Core.Text.HtmlCompat.FromHtmlModeCompact, new ResourceImageGetter(), null);
        _informacoesTextView.Visibility = informacoes.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
    }
}
