/*
 * Binds a list row for one pack: date and name, a count of stops (or of service orders when there
 * are none) and a situation badge. Tapping the row opens PackActivity for that pack.
 */
using Android.Views;
using EvneNor.AppAndroid.Activities;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Helpers;
using EvneNor.Mobile.Contract.TransferObjects;
using L3;

namespace EvneNor.AppAndroid.ViewHolders;

public class PackViewHolder : RecyclerView<Pack, PackViewHolder>, IRecyclerView
{
    [FindView(Resource.Id.primaryTextView)]
    private readonly TextView _primaryTextView;

    [FindView(Resource.Id.secondaryTextView)]
    private readonly TextView _secondaryTextView;

    [FindView(Resource.Id.situacaoTextView)]
    private readonly TextView _situacaoTextView;

    public static new int ViewResourceId => Resource.Layout.packViewHolder;

    public static new BoundRecyclerViewHolder Create(View view)
    {
        return new PackViewHolder(view);
    }

    public PackViewHolder(View view) : base(view)
    {
        ItemView.Click += (o, e) =>
        {
            // The pack is read at tap time, so the intent carries the id of the pack currently
            // bound.
            var pack = Data;

            var intent = new Android.Content.Intent(view.Context, typeof(PackActivity));
            intent.PutExtra("packId", pack.GlobalId);
            view.Context.StartActivity(intent);
        };
    }

    protected override void UpdateView()
    {
        var pack = Data;

        _primaryTextView.Text = $"{pack.DataInicio:dd/MM/yyyy} - {pack.Nome}";

        // For example, a pack with no stops and 4 orders shows "4 ordens de serviço".
        if (pack.Paradas.Any())
        {
            _secondaryTextView.Text = $"{pack.Paradas.Count} paradas";
        }
        else
        {
            _secondaryTextView.Text = $"{pack.OrdensServico.Count} ordens de serviço";
        }

        var situacaoOrdemServico = pack.ObterSituacao();

        _situacaoTextView.Text = situacaoOrdemServico.GetEnumLabel();
        _situacaoTextView.Background = situacaoOrdemServico.GetDrawable();
    }
}
