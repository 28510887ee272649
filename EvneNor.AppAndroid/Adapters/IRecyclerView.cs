using Android.Views;

namespace EvneNor.AppAndroid.Adapters
{
    /// <summary>
    /// What each view holder states about itself: its layout and how to build it over an inflated view.
    /// </summary>
    public interface IRecyclerView
    {
        static abstract int ViewResourceId { get; }
        static abstract BoundRecyclerViewHolder Create(View view);
    }
}
