/*
 * Adapter for mixed lists in which each item pairs its data with a ViewDefinition: one factory for
 * the item view and one for its holder. View type numbers are handed out lazily. The first time
 * GetItemViewType meets a definition, it is given the next number and recorded in both
 * dictionaries. CreateView and CreateViewHolder then map that number back to the definition's
 * factories.
 */
using Android.Views;

namespace EvneNor.AppAndroid.Adapters
{
    public record struct RecyclerItem(object Data, ViewDefinition ViewDefinition);

    /// <summary>
    /// As a record, a ViewDefinition compares by its two delegates, so equal definitions share one
    /// view type key.
    /// </summary>
    public record ViewDefinition(System.Func<ViewGroup, View> ViewFactory, System.Func<View, BoundRecyclerViewHolder> ViewHolderFactory);

    public class ItemRecyclerAdapter : ListRecyclerAdapter<RecyclerItem>
    {
        private readonly System.Collections.Generic.Dictionary<int, ViewDefinition> _viewTypeToDefinition = new();
        private readonly System.Collections.Generic.Dictionary<ViewDefinition, int> _definitionToViewType = new();

        public ItemRecyclerAdapter(System.Collections.Generic.IList<RecyclerItem> values) : base(values)
        {
        }

        protected override View CreateView(ViewGroup parent, int viewType)
        {
            // Replaces the base behaviour of inflating viewType as a layout id, because here
            // viewType is only a lookup number.
            return this._viewTypeToDefinition[viewType].ViewFactory(parent);
        }

        protected override BoundRecyclerViewHolder CreateViewHolder(View view, int viewType)
        {
            return this._viewTypeToDefinition[viewType].ViewHolderFactory(view);
        }

        protected override void BindViewHolder(BoundRecyclerViewHolder holder, RecyclerItem item)
        {
            // Passes only item.Data, so holders never see the RecyclerItem wrapper.
            holder.Bind(item.Data);
        }

        protected override int GetItemViewType(RecyclerItem item)
        {
            return GetViewTypeForFactory(item.ViewDefinition);
        }

        private int GetViewTypeForFactory(ViewDefinition factories)
        {
            if (this._definitionToViewType.TryGetValue(factories, out var viewType))
            {
                return viewType;
            }

            // Numbers start at 1 and stay distinct because entries are never removed; for example,
            // the third distinct definition gets 3.
            viewType = this._definitionToViewType.Count + 1;
            this._definitionToViewType[factories] = viewType;
            this._viewTypeToDefinition[viewType] = factories;
            return viewType;
        }
    }
}
