/*
 * Renders any drawable into a bitmap, reusing the drawable's own bitmap when it already wraps one.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace EvneNor.AppAndroid.Helpers;

public static class DrawableExtensions
{
    public static Bitmap ToBitmap(this Drawable drawable)
    {
        if(drawable is BitmapDrawable bitmapDrawable && bitmapDrawable.Bitmap != null)
        {
            return bitmapDrawable.Bitmap;
        }

        Bitmap bitmap;
        // Drawables without an intrinsic size report zero or negative dimensions, and these are
        // drawn into a 1x1 bitmap instead.
        if(drawable.IntrinsicWidth <= 0 || drawable.IntrinsicHeight <= 0) 
        {
            bitmap = Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888);
        }
        else
        {
            bitmap = Bitmap.CreateBitmap(drawable.IntrinsicWidth, drawable.IntrinsicHeight, Bitmap.Config.Argb8888);
        }

        var canvas = new Canvas(bitmap);
        // Changes the drawable's own bounds as a side effect.
        drawable.SetBounds(0, 0, canvas.Width, canvas.Height);
        drawable.Draw(canvas);
        return bitmap;
    }
}
