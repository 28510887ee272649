/*
 * Supplies the two ViewPager2 pages for service orders: position 0 is the list fragment and
 * position 1 is the map fragment. Each constructor forwards to the matching FragmentStateAdapter
 * constructor, which creates and keeps the fragments. ItemCount fixes the page count at 2.
 */
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using AndroidX.ViewPager2.Adapter;
using EvneNor.AppAndroid.Fragments;

namespace EvneNor.AppAndroid.Adapters
{
    public class OrdensServicoFragmentPageAdapter: FragmentStateAdapter
    {
        public OrdensServicoFragmentPageAdapter(FragmentManager fragmentManager, Lifecycle lifecycle) : base(fragmentManager, lifecycle)
        {
        }

        public OrdensServicoFragmentPageAdapter(Fragment fragment) : base(fragment)
        {
        }

        public OrdensServicoFragmentPageAdapter(FragmentActivity fragmentActivity) : base(fragmentActivity)
        {
        }

        public override Fragment CreateFragment(int position)
        {
            switch (position)
            {
                case 0:
                    return new ListaOrdensServicoFragment();
                
                case 1:
                    return new MapaOrdensServicoFragment();
            }

            // Only positions outside 0 and 1 reach this line, and ItemCount of 2 keeps ViewPager2
            // from asking for them.
            return null;
        }

        public override int ItemCount => 2;
    }
}
