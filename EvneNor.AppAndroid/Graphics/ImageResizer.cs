/*
 * Shrinks a photo file to fit within a square bound, rotates or mirrors it to match its EXIF
 * orientation, and writes the result as a JPEG to a second file. ScaleDown decodes the whole
 * source and scales it. It then builds an orientation matrix from the source file's metadata. If
 * reading the metadata or transforming fails, the scaled but untransformed bitmap is written
 * instead.
 */
using Android.Graphics;
using AndroidX.ExifInterface.Media;
using System.IO;

namespace EvneNor.AppAndroid.Graphics;

public class ImageResizer
{
    public static async Task ScaleDown(Java.IO.File originalFile, Java.IO.File newFile, float maxImageSize)
    {
        using var bitmap = BitmapFactory.DecodeFile(originalFile.AbsolutePath);

        var ratioX = (float)maxImageSize / bitmap.Width;
        var ratioY = (float)maxImageSize / bitmap.Height;
        // The smaller ratio keeps both sides within maxImageSize and preserves the aspect ratio.
        // Capping it at 1 means images that are already small enough are never enlarged. Example:
        // 4000x3000 with a bound of 1000 gives ratios 0.25 and 0.333, so the ratio is 0.25 and the
        // result is 1000x750.
        var ratio = Math.Min(ratioX, ratioY);
        ratio = Math.Min(ratio, 1f);

        var newWidth = (int)Math.Round(ratio * bitmap.Width);
        var newHeight = (int)Math.Round(ratio * bitmap.Height);

        var scaledBitmap = Bitmap.CreateScaledBitmap(bitmap, newWidth, newHeight, true);

        try
        {
            var exif = new ExifInterface(originalFile);
            // A missing tag reads as Normal, which matches no case below and leaves the identity
            // matrix.
            var orientation = exif.GetAttributeInt(ExifInterface.TagOrientation, (int)Android.Media.Orientation.Normal);

            using (var matrix = new Matrix())
            {
                switch (orientation)
                {
                    case (int)Android.Media.Orientation.FlipHorizontal:
                        matrix.SetScale(-1, 1);
                        break;
                    case (int)Android.Media.Orientation.Rotate180:
                        matrix.SetRotate(180);
                        break;
                    case (int)Android.Media.Orientation.FlipVertical:
                        matrix.SetRotate(180);
                        matrix.PostScale(-1, 1);
                        break;
                    case (int)Android.Media.Orientation.Transpose:
                        matrix.SetRotate(90);
                        matrix.PostScale(-1, 1);
                        break;
                    case (int)Android.Media.Orientation.Rotate90:
                        matrix.SetRotate(90);
                        break;
                    case (int)Android.Media.Orientation.Transverse:
                        matrix.SetRotate(-90);
                        matrix.PostScale(-1, 1);
                        break;
                    case (int)Android.Media.Orientation.Rotate270:
                        matrix.SetRotate(-90);
                        break;
                }

                // This runs even for Normal, producing an untransformed copy; for 90-degree
                // rotations the width and height swap.
                scaledBitmap = Bitmap.CreateBitmap(scaledBitmap, 0, 0, scaledBitmap.Width, scaledBitmap.Height, matrix, true);
            }
        }
        catch
        {
            // ignore
        }

        // Create truncates an existing file, so no stale bytes follow the new JPEG.
        using var stream = File.Open(newFile.AbsolutePath, FileMode.Create, FileAccess.ReadWrite);
        await scaledBitmap.CompressAsync(Bitmap.CompressFormat.Jpeg, 80, stream);
    }
}
