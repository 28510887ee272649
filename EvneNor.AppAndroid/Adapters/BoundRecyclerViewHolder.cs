/*
 * Base holder that looks up its attributed view fields inside the item view once, then refreshes
 * them through UpdateView whenever Bind stores a new item.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using EvneNor.AppAndroid.Helpers;

namespace EvneNor.AppAndroid.Adapters
{
    public abstract class BoundRecyclerViewHolder : RecyclerView.ViewHolder
    {
        public object Data { get; private set; }

        public BoundRecyclerViewHolder(View view) : base(view)
        {
            ActivityHelper.FindViews(this, view.FindViewById);
        }

        public void Bind(object item)
        {
            Data = item;
            // Data is assigned first so that UpdateView reads the new item.
            UpdateView();
        }

        protected abstract void UpdateView();
    }
}
