/*
 * Builds map marker icons by tinting one drawable with a color, overlaying a second drawable, and
 * writing a label or a white dot on top. Results are cached per color and label for the process
 * lifetime, so each combination is drawn once.
 */
using Android.Graphics;
using Android.Gms.Maps.Model;
using System.Collections.Concurrent;
using EvneNor.AppAndroid.Helpers;
using AndroidX.Core.Content;
using Color = Android.Graphics.Color;

namespace EvneNor.AppAndroid.Graphics
{
    public static class MarkerFactory
    {
        private static readonly ConcurrentDictionary<(string, string), BitmapDescriptor> _cache = new();

        public static BitmapDescriptor CreateMarker(string color, string letter)
        {
            // GetOrAdd may run the factory more than once on concurrent first calls, but only one
            // stored descriptor is kept.
            return _cache.GetOrAdd((color, letter), key =>
            {
                // Sizes are in dp and converted to pixels, so the bitmap scales with screen
                // density.
                var width = UnitHelper.DpToPixelInt(27);
                var height = UnitHelper.DpToPixelInt(36);

                var drawable1 = ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.gm1)!;
                var drawable2 = ContextCompat.GetDrawable(Android.App.Application.Context, Resource.Drawable.gm2)!;

                var bitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888!)!;
                var canvas = new Canvas(bitmap);

                drawable1.SetTint(Color.ParseColor(key.Item1));
                drawable1.SetBounds(0, 0, width, height);
                drawable1.Draw(canvas);

                drawable2.SetBounds(0, 0, width, height);
                drawable2.Draw(canvas);

                if (!string.IsNullOrEmpty(key.Item2))
                {
                    var paint1 = new Paint
                    {
                        Color = Color.White,
                        TextAlign = Paint.Align.Center,
                        TextSize = UnitHelper.DpToPixel(14)
                    };

                    paint1.SetTypeface(Typeface.DefaultBold);

                    // Text is centered horizontally with its baseline at half the height, for
                    // example 18 dp on a 36 dp marker.
                    canvas.DrawText(key.Item2, canvas.Width / 2, 0.5f * height, paint1);
                }
                else
                {
                    var paint2 = new Paint
                    {
                        Color = Color.White
                    };

                    // An empty label draws a white circle centered at 38% of the height, with a
                    // radius of 11% of it.
                    canvas.DrawCircle(canvas.Width / 2, 0.38f * height, 0.11f * height, paint2);
                }

                return BitmapDescriptorFactory.FromBitmap(bitmap)!;
            });
        }
    }
}
