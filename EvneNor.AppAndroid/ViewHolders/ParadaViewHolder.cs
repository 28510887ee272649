/*
 * Binds one stop row in a RecyclerView list, showing its name, step count, status badge and
 * distance from the previous stop, and opens ParadaActivity for that stop when the row is tapped.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using EvneNor.AppAndroid.Activities;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Helpers;
using EvneNor.Mobile.Contract.TransferObjects;
using L3;

namespace EvneNor.AppAndroid.ViewHolders;

public class ParadaViewHolder : RecyclerView<ParadaViewHolderData, ParadaViewHolder>, IRecyclerView
{
    public static int ViewResourceId => Resource.Layout.adapter_parada;

    [FindView(Resource.Id.paradaTitulo)] readonly TextView _tituloTextView;

    [FindView(Resource.Id.paradaDistanciaInicioFim)]
    readonly TextView _distanciaTextView;

    [FindView(Resource.Id.paradaSituacao)] readonly TextView _situacaoTextView;
    [FindView(Resource.Id.paradaEtapas)] readonly TextView _etapasTextView;

    public static BoundRecyclerViewHolder Create(View view) => new ParadaViewHolder(view);

    public ParadaViewHolder(View view) : base(view)
    {
        // The handler is attached once and reads Data at click time, so it follows whatever item
        // the holder is rebound to.
        ItemView.Click += (o, e) =>
        {
            var intent = new Intent(view.Context, typeof(ParadaActivity));
            // Both extras are GlobalId values, read after casting the pack and the stop to
            // MobileEntity.
            intent.PutExtra("packId", ((MobileEntity)Data.Pack).GlobalId);
            intent.PutExtra("paradaId", ((MobileEntity)Data.Parada).GlobalId);
            view.Context.StartActivity(intent);
        };
    }

    protected override void UpdateView()
    {
        const int KILO = 1000;

        var pack = Data.Pack;
        var parada = Data.Parada;
        var qtdeEtapas = Data.QtdeEtapas;

        _tituloTextView.Text = parada.Nome;

        // The step count and status appear only when the stop has at least one step; with zero
        // steps both views are hidden.
        if (qtdeEtapas > 0)
        {
            _etapasTextView.Text = $"{qtdeEtapas} etapas";
            _etapasTextView.Visibility = ViewStates.Visible;

            // The status depends on the pack as well as the stop, and its label and background
            // come from the enum helpers.
            var situacao = parada.ObterSituacao(pack);
            _situacaoTextView.Text = situacao.GetEnumLabel();
            _situacaoTextView.Background = situacao.GetDrawable();
            _situacaoTextView.Visibility = ViewStates.Visible;
        }
        else
        {
            _etapasTextView.Visibility = ViewStates.Gone;
            _situacaoTextView.Visibility = ViewStates.Gone;
        }

        if (parada.DistanciaParadaAnterior.HasValue)
        {
            // The stored distance is divided by KILO and formatted with N1, which gives one
            // decimal place and uses the current culture's separators.
            _distanciaTextView.Text = $"{parada.DistanciaParadaAnterior / KILO:N1} km da parada anterior";
            _distanciaTextView.Visibility = ViewStates.Visible;
        }
        else
        {
            _distanciaTextView.Visibility = ViewStates.Gone;
        }
    }
}
