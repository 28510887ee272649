/*
 * Binds a row that shows only its fixed divider layout. The bound bool is never read, and
 * UpdateView leaves the view unchanged.
 */
using Android.Views;
using EvneNor.AppAndroid.Adapters;

namespace EvneNor.AppAndroid.ViewHolders;

public class HDividerViewHolder : RecyclerView<bool, HDividerViewHolder>, IRecyclerView
{
    public static new int ViewResourceId => Resource.Layout.hDividerViewHolder;

    public static new BoundRecyclerViewHolder Create(View view)
    {
        return new HDividerViewHolder(view);
    }

    public HDividerViewHolder(View view) : base(view)
    {
    }

    protected override void UpdateView()
    {
    }
}
