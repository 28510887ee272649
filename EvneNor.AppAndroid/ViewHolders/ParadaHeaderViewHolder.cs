/*
 * Binds the header of one stop: its name in bold, the distance from the previous stop and a
 * description, rendered as HTML lines. A button starts Google Maps navigation to the stop's
 * coordinates. ParadaViewHolderData groups a pack, a stop and a stage count, while the header
 * binds a Parada directly.
 */
using Android.Views;
using AndroidX.Core.Text;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Helpers;
using EvneNor.Mobile.Contract.TransferObjects;
using System.Web;

namespace EvneNor.AppAndroid.ViewHolders;

/// <summary>
/// All three members are required, so each must be set when an instance is created.
/// </summary>
public class ParadaViewHolderData
{
    required public Pack Pack { get; set; }
    required public Parada Parada { get; set; }
    required public int QtdeEtapas { get; set; }
}

public class ParadaHeaderViewHolder : RecyclerView<Parada, ParadaHeaderViewHolder>, IRecyclerView
{
    [FindView(Resource.Id.informacoesTextView)]
    private readonly TextView _informacoesTextView;

    [FindView(Resource.Id.mapButton)]
    private readonly ImageButton _mapButton;

    public static new int ViewResourceId => Resource.Layout.paradaHeaderViewHolder;

    public static new BoundRecyclerViewHolder Create(View view)
    {
        return new ParadaHeaderViewHolder(view);
    }

    /// <summary>
    /// DistanciaParadaAnterior is divided by this before being shown in kilometres with one
    /// decimal.
    /// </summary>
    const int DistanciaMultiplier = 1000;

    public ParadaHeaderViewHolder(View view) : base(view)
    {
        _mapButton.Click += (o, e) =>
        {
            var parada = Data;

            // Invariant culture keeps a dot as the decimal separator whatever the device locale,
            // so q reads like "-23.5,-46.6".
            var toGmmIntentUri = new Android.Net.Uri.Builder()
                .Scheme("google.navigation")
                .AppendQueryParameter("q", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", parada.Latitude, parada.Longitude))
                .AppendQueryParameter("mode", "b")
                .Build();

            var toGmmIntent = new Android.Content.Intent(Android.Content.Intent.ActionView, toGmmIntentUri);
            // SetPackage limits the intent to the Google Maps app.
            toGmmIntent.SetPackage("com.google.android.apps.maps");
            (view.Context as Android.App.Activity)!.StartActivity(toGmmIntent);
        };
    }

    protected override void UpdateView()
    {
        var parada = Data;

        // The name line is always present, so the view always ends up visible.
        var informacoes = new List<string>
        {
            $"<b>{HttpUtility.HtmlEncode(parada.Nome)}</b>"
        };

        if (parada.DistanciaParadaAnterior != null)
            informacoes.Add($"{parada.DistanciaParadaAnterior / DistanciaMultiplier:N1} km da parada anterior");

        // This line is skipped when the description is null or empty. Its icon height is passed to
        // ResourceImageGetter through the src query.
        if (!String.IsNullOrEmpty(parada.Descricao))
            informacoes.Add($"<img src='{Resource.Drawable.baseline_assignment_18}?height=20sp' /> {HttpUtility.HtmlEncode(parada.Descricao)}");

        _informacoesTextView.TextFormatted = HtmlCompat.FromHtml(string.Join("<br />", informacoes), HtmlCompat.FromHtmlModeCompact, new ResourceImageGetter(), null);
        _informacoesTextView.Visibility = informacoes.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
    }
}
