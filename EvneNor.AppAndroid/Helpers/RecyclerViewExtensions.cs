/*
 * Shows items in a RecyclerView. An existing ItemRecyclerAdapter is updated in place; otherwise a
 * new ItemRecyclerAdapter is installed, replacing any adapter of another type.
 */
using System.Collections.Generic;
using AndroidX.RecyclerView.Widget;
using EvneNor.AppAndroid.Adapters;

namespace EvneNor.AppAndroid.Helpers;

public static class RecyclerViewExtensions
{
    public static void SetRecyclerItems(this RecyclerView recyclerView, IList<RecyclerItem> items)
    {
        if (recyclerView.GetAdapter() is ItemRecyclerAdapter adapter)
        {
            adapter.Update(items);
        }
        else
        {
            recyclerView.SetAdapter(new ItemRecyclerAdapter(items));
        }
    }
}
