/*
 * Converts dp to pixels using the app's display density. The int form rounds, so at density 2.75,
 * 3dp gives 8.25 and then 8.
 */
using Android.Runtime;
using Android.Util;
using Android.App;

namespace EvneNor.AppAndroid.Helpers;

public static class UnitHelper
{
    public static float DpToPixel(float dpValue)
    {
        return TypedValue.ApplyDimension(ComplexUnitType.Dip, dpValue, Application.Context.Resources.DisplayMetrics);
    }

    public static int DpToPixelInt(this float dpValue)
    {
        return (int)Math.Round(DpToPixel(dpValue));
    }
}
