/*
 * Item decoration that spaces grid cells evenly, with `spacing` pixels between cells. With
 * includeEdge, the outer borders get the full spacing as well. The column is the adapter position
 * modulo spanCount.
 */
using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace EvneNor.AppAndroid.Adapters
{
    public class GridSpacingItemDecoration : RecyclerView.ItemDecoration
    {
        private readonly int spanCount;
        private readonly int spacing;
        private readonly bool includeEdge;

        public GridSpacingItemDecoration(int spanCount, int spacing, bool includeEdge)
        {
            this.spanCount = spanCount;
            this.spacing = spacing;
            this.includeEdge = includeEdge;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            var position = parent.GetChildAdapterPosition(view);
            var column = position % this.spanCount;

            if (this.includeEdge)
            {
                // Example with spanCount 3, spacing 30: the columns get left/right insets of
                // 30/10, 20/20 and 10/30. Each inner gap adds up to 30, and so does each outer
                // edge. The multiplication happens before the integer division.
                outRect.Left = this.spacing - column * this.spacing / this.spanCount;
                outRect.Right = (column + 1) * this.spacing / this.spanCount;

                // Only the first row gets top spacing; every row gets bottom spacing, so the
                // vertical gaps also add up to `spacing`.
                if (position < this.spanCount)
                {
                    outRect.Top = this.spacing;
                }

                outRect.Bottom = this.spacing;
            }
            else
            {
                // Same example without edges: the insets are 0/20, 10/10 and 20/0, which gives
                // inner gaps of 30 and flush outer borders.
                outRect.Left = column * this.spacing / this.spanCount;
                outRect.Right = this.spacing - (column + 1) * this.spacing / this.spanCount;

                // The top inset applies from the second row on, which separates rows without
                // padding the first one.
                if (position >= this.spanCount)
                {
                    outRect.Top = this.spacing;
                }
            }
        }
    }
}
