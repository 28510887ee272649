/*
 * Builds the summary block at the top of a pack as HTML lines. Start date, name and base are
 * always included; biker total, distance and duration are added only when present.
 */
using Android.Views;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Helpers;
using EvneNor.Mobile.Contract.TransferObjects;
using System.Web;

namespace EvneNor.AppAndroid.ViewHolders;

public class PackHeaderViewHolder : RecyclerView<Pack, PackHeaderViewHolder>, IRecyclerView
{
    [FindView(Resource.Id.informacoesTextView)]
    private readonly TextView _informacoesTextView;

    public static new int ViewResourceId => Resource.Layout.packHeaderViewHolder;

    public static new BoundRecyclerViewHolder Create(View view)
    {
        return new PackHeaderViewHolder(view);
    }

    /// <summary>
    /// Distancia is divided by this before being shown in kilometres.
    /// </summary>
    const int DistanciaMultiplier = 1000;

    public PackHeaderViewHolder(View view) : base(view)
    {
    }

    protected override void UpdateView()
    {
        var pack = Data;

        var informacoes = new List<string>();

        informacoes.Add($"Data início: {pack.DataInicio:dd/MM/yyyy}");
        // Free text is HTML-encoded because the joined lines go through HtmlCompat.FromHtml.
        informacoes.Add($"Nome: {HttpUtility.HtmlEncode(pack.Nome)}");
        informacoes.Add($"Base: {HttpUtility.HtmlEncode(pack.Base)}");

        // When no stage in any order carries a value, the total line is skipped.
        var totalValorBiker = pack.OrdensServico.SelectMany(os => os.Etapas).Sum(e => e.ValorBiker);
        if (pack.OrdensServico.SelectMany(os => os.Etapas).Any(e => e.ValorBiker.HasValue))
            informacoes.Add($"Total do Biker: R$ {totalValorBiker:N2}");

        if (pack.Distancia != null)
            informacoes.Add($"Distância: {pack.Distancia / DistanciaMultiplier:N0} km");

        if (pack.Duracao != null)
            informacoes.Add($"Duração: {pack.Duracao}");

        _informacoesTextView.TextFormatted = AndroidX.Core.Text.HtmlCompat.FromHtml(string.Join("<br />", informacoes), AndroidX.Core.Text.HtmlCompat.FromHtmlModeCompact, new ResourceImageGetter(), null);
        // Three lines are always added, so this always makes the view visible.
        _informacoesTextView.Visibility = informacoes.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
    }
}
