/*
 * Binds a list row for one service order: number and client, a stage count worded by order type,
 * an optional distance and a situation badge. Tapping the row opens the order's screen.
 */
using Android.Views;
using EvneNor.AppAndroid.Activities;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Helpers;
using EvneNor.Domain;
using EvneNor.Mobile.Contract.TransferObjects;
using L3;

namespace EvneNor.AppAndroid.ViewHolders;

/// <summary>
/// Row data: the order, the pack it belongs to if any, and an optional distance to show.
/// </summary>
public class OrdemServicoViewHolderData
{
    public Pack? Pack { get; set; }
    public OrdemServico OrdemServico { get; set; }
    public double? Distancia { get; set; }
}

public class OrdemServicoViewHolder : RecyclerView<OrdemServicoViewHolderData, OrdemServicoViewHolder>, IRecyclerView
{
    [FindView(Resource.Id.tituloTextView)]
    private readonly TextView _tituloTextView;

    [FindView(Resource.Id.tipoTextView)]
    private readonly TextView _tipoTextView;

    [FindView(Resource.Id.distanciaTextView)]
    private readonly TextView _distanciaTextView;

    [FindView(Resource.Id.situacaoTextView)]
    private readonly TextView _situacaoTextView;

    public static new int ViewResourceId => Resource.Layout.ordemServicoViewHolder;

    public static new BoundRecyclerViewHolder Create(View view)
    {
        return new OrdemServicoViewHolder(view);
    }

    public OrdemServicoViewHolder(View view) : base(view)
    {
        ItemView.Click += (o, e) =>
        {
            var intent = new Android.Content.Intent(view.Context, typeof(OrdemServicoActivity));
            // packId is null when the row has no pack; the order id is always sent.
            intent.PutExtra("packId", Data.Pack?.GlobalId);
            intent.PutExtra("ordemServicoId", Data.OrdemServico.GlobalId);
            view.Context!.StartActivity(intent);
        };
    }

    protected override void UpdateView()
    {
        var ordemServico = Data.OrdemServico;

        _tituloTextView.Text = $"{ordemServico.Numero} - {ordemServico.Cliente}";
        // The noun follows the order type. For example, 3 stages of type Entrega read "3
        // entregas". Any type other than Entrega or Coleta reads "etapas sequenciais".
        _tipoTextView.Text = $"{ordemServico.Etapas.Count} {ordemServico.Tipo switch { TipoOrdemServico.Entrega => "entregas", TipoOrdemServico.Coleta => "coletas", _ => "etapas sequenciais" }}";

        if (Data.Distancia != null)
        {
            // Distancia is printed with one decimal and no unit conversion here.
            _distanciaTextView.Text = $"Distância atual: {Data.Distancia:N1} km";
            _distanciaTextView.Visibility = ViewStates.Visible;
        }
        else
        {
            _distanciaTextView.Visibility = ViewStates.Gone;
        }

        // Badge text and background both come from this one situation value, so they stay
        // consistent.
        var situacaoOrdemServico = ordemServico.ObterSituacao();

        _situacaoTextView.Text = situacaoOrdemServico.GetEnumLabel();
        _situacaoTextView.Background = situacaoOrdemServico.GetDrawable();
    }
}
