/*
 * Typed holder base. Through the Self type parameter it reaches the static ViewResourceId and
 * Create members that IRecyclerView requires.
 */
namespace EvneNor.AppAndroid.Adapters
{
    public abstract class RecyclerView<TData, Self> : BoundRecyclerViewHolder where Self : RecyclerView<TData, Self>, IRecyclerView
    {
        /// <summary>
        /// Casts the stored item, so With must be given data of type TData.
        /// </summary>
        public new TData Data => (TData)base.Data;

        protected RecyclerView(Android.Views.View view) : base(view) { }

        public static RecyclerItem With(TData data)
        {
            return new RecyclerItem
            {
                Data = data,
                ViewDefinition = ViewDefinition,
            };
        }

        /// <summary>
        /// One definition per closed generic type, so every item built with With shares it and
        /// therefore gets the same view type in ItemRecyclerAdapter.
        /// </summary>
        public static readonly ViewDefinition ViewDefinition = new(
            parent => Android.Views.LayoutInflater.From(parent.Context).Inflate(Self.ViewResourceId, parent, false),
            Self.Create);
    }
}
