/*
 * Generic adapter base over an IList<T>. Its sealed overrides turn positions into items and route
 * view creation and binding to protected hooks. The default CreateView inflates viewType as a
 * layout resource id, so a subclass that keeps it must return layout ids from GetItemViewType(T).
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using System.Collections.Generic;

namespace EvneNor.AppAndroid.Adapters
{
    public abstract class ListRecyclerAdapter<T> : RecyclerView.Adapter
    {
        protected IList<T> Values { get; private set; }

        public ListRecyclerAdapter(IList<T> values)
        {
            Values = values;
        }

        /// <summary>
        /// Keeps the given list by reference and redraws every row, with no diffing. If the list is
        /// changed in place, the adapter still has to be notified.
        /// </summary>
        public void Update(IList<T> values)
        {
            Values = values;
            NotifyDataSetChanged();
        }

        public sealed override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var view = CreateView(parent, viewType);
            return CreateViewHolder(view, viewType);
        }

        protected abstract BoundRecyclerViewHolder CreateViewHolder(View view, int viewType);

        public sealed override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // The cast always succeeds, because the sealed OnCreateViewHolder only returns holders
            // built by CreateViewHolder.
            BindViewHolder(holder as BoundRecyclerViewHolder, Values[position]);
        }

        protected abstract int GetItemViewType(T item);

        public sealed override int GetItemViewType(int position)
        {
            var item = Values[position];
            return GetItemViewType(item);
        }

        protected virtual View CreateView(ViewGroup parent, int viewType)
        {
            // attachToRoot is false because RecyclerView attaches item views itself; parent is
            // passed only so layout parameters resolve.
            return LayoutInflater.From(parent.Context).Inflate(viewType, parent, false);
        }

        protected virtual void BindViewHolder(BoundRecyclerViewHolder holder, T item)
        {
            holder.Bind(item);
        }

        public override int ItemCount => Values.Count;
    }
}
