namespace EvneNor.AppAndroid.Adapters
{
    /// <summary>
    /// Typed holder base; Self lets each subclass expose its own static ViewDefinition for building
    /// items.
    /// </summary>
    public abstract class RecyclerView<TData, Self> : BoundRecyclerViewHolder where Self : RecyclerView<TData, Self>, IRecyclerView
    {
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
        /// Read-only and given no value in this class, so With returns whatever a static
        /// initializer has put here.
        /// </summary>
        public static readonly ViewDefinition ViewDefinition;
    }
}
