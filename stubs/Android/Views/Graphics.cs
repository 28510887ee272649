// Stand-in for Android.Graphics (Bitmap, Canvas, Paint, Path, Matrix, Rect), drawing through SkiaSharp, and for
// touch input (MotionEvent, GestureDetector) as the start's typed strokes and taps deliver it.
using System;
using System.IO;
using System.Threading.Tasks;
using SkiaSharp;

namespace Android.Graphics
{
	public class Rect : Java.Lang.Object
	{
		public int Left, Top, Right, Bottom;
	}

	public class RectF : Java.Lang.Object
	{
		public float Left, Top, Right, Bottom;
		public float Width () => Right - Left;
		public float Height () => Bottom - Top;
	}

	public class Matrix : Java.Lang.Object
	{
		internal SKMatrix M = SKMatrix.Identity;
		public void SetScale (float sx, float sy) => M = SKMatrix.CreateScale (sx, sy);
		public void SetRotate (float degrees) => M = SKMatrix.CreateRotationDegrees (degrees);
		public bool PostScale (float sx, float sy) { M = M.PostConcat (SKMatrix.CreateScale (sx, sy)); return true; }
		public bool PostTranslate (float dx, float dy) { M = M.PostConcat (SKMatrix.CreateTranslation (dx, dy)); return true; }
	}

	public class Path : Java.Lang.Object
	{
		internal SKPath P = new SKPath ();
		public Path () { }
		public Path (Path src) { P = new SKPath (src.P); }
		public virtual void Reset () => P.Reset ();
		public virtual void MoveTo (float x, float y) => P.MoveTo (x, y);
		public virtual void LineTo (float x, float y) => P.LineTo (x, y);
		public void Transform (Matrix matrix) => P.Transform (matrix.M);
		public void ComputeBounds (RectF bounds, bool exact)
		{
			var b = P.Bounds;
			(bounds.Left, bounds.Top, bounds.Right, bounds.Bottom) = (b.Left, b.Top, b.Right, b.Bottom);
		}
		public bool IsEmpty => P.IsEmpty;
	}

	public class Typeface : Java.Lang.Object
	{
		public static Typeface DefaultBold { get; } = new Typeface ();
		public static Typeface Default { get; } = new Typeface ();
	}

	public class Paint : Java.Lang.Object
	{
		public enum Style { Stroke, Fill, FillAndStroke }
		public enum Join { Round, Miter, Bevel }
		public enum Align { Left, Center, Right }

		internal SKPaint P = new SKPaint ();
		public Paint () { }
		/// <summary>
		/// The flags are ignored and anti-aliasing is always turned on, while Android applies the
		/// given flags.
		/// </summary>
		public Paint (PaintFlags flags) { AntiAlias = true; }
		public bool AntiAlias { get => P.IsAntialias; set => P.IsAntialias = value; }
		public Color Color { get => new Color ((int) (uint) P.Color); set => P.Color = (SKColor) (uint) value.ToArgb (); }
		public float StrokeWidth { get => P.StrokeWidth; set => P.StrokeWidth = value; }
		/// <summary>
		/// StrokeJoin is stored but never passed to the Skia paint, so it has no effect on drawing,
		/// unlike Android.
		/// </summary>
		public Join StrokeJoin { get; set; }
		public Align TextAlign { get; set; }
		public float TextSize { get; set; } = 12;
		public void SetStyle (Style style) => P.Style = style == Style.Stroke ? SKPaintStyle.Stroke : style == Style.Fill ? SKPaintStyle.Fill : SKPaintStyle.StrokeAndFill;
		/// <summary>
		/// The typeface is not applied, while Android sets it on the paint.
		/// </summary>
		public Typeface SetTypeface (Typeface typeface) => typeface;
	}

	[Flags]
	public enum PaintFlags { AntiAlias = 1 }

	public class Bitmap : Java.Lang.Object, IDisposable
	{
		public enum Config { Argb8888 }
		public enum CompressFormat { Jpeg, Png }

		internal SKBitmap B;
		internal Bitmap (SKBitmap b) { B = b; }
		public int Width => B.Width;
		public int Height => B.Height;

		public static Bitmap CreateBitmap (int width, int height, Config config) => new Bitmap (new SKBitmap (width, height));
		public static Bitmap CreateScaledBitmap (Bitmap src, int width, int height, bool filter) =>
			new Bitmap (src.B.Resize (new SKImageInfo (width, height), new SKSamplingOptions (SKFilterMode.Linear)));
		public static Bitmap CreateBitmap (Bitmap src, int x, int y, int width, int height, Matrix m, bool filter)
		{
			var rect = m.M.MapRect (new SKRect (x, y, x + width, y + height));
			var result = new SKBitmap ((int) Math.Round (rect.Width), (int) Math.Round (rect.Height));
			using var canvas = new SKCanvas (result);
			canvas.Translate (-rect.Left, -rect.Top);
			canvas.Concat (m.M);
			canvas.DrawBitmap (src.B, -x, -y);
			return new Bitmap (result);
		}

		public Task<bool> CompressAsync (CompressFormat format, int quality, Stream stream) => Task.Run (() =>
			B.Encode (stream, format == CompressFormat.Png ? SKEncodedImageFormat.Png : SKEncodedImageFormat.Jpeg, quality));
		public bool Compress (CompressFormat format, int quality, Stream stream) => CompressAsync (format, quality, stream).Result;

		public new void Dispose () => B.Dispose ();
	}

	public static class BitmapFactory
	{
		public static Bitmap DecodeFile (string pathName) => new Bitmap (SKBitmap.Decode (pathName));
	}

	[Android.Runtime.Register ("android/graphics/Canvas")]
	public class Canvas : Java.Lang.Object
	{
		readonly SKCanvas c;
		public Canvas (Bitmap bitmap) { c = new SKCanvas (bitmap.B); Width = bitmap.Width; Height = bitmap.Height; }
		public int Width { get; }
		public int Height { get; }
		public void DrawPath (Path path, Paint paint) => c.DrawPath (path.P, paint.P);
		internal void DrawBitmap (SKBitmap image, Rect bounds, int? tint)
		{
			using var paint = new SKPaint ();
			if (tint.HasValue)
				paint.ColorFilter = SKColorFilter.CreateBlendMode ((SKColor) (uint) tint.Value, SKBlendMode.SrcIn);
			c.DrawBitmap (image, new SKRect (bounds.Left, bounds.Top, bounds.Right, bounds.Bottom), paint);
		}
		public void DrawCircle (float cx, float cy, float radius, Paint paint) => c.DrawCircle (cx, cy, radius, paint.P);
		public void DrawText (string text, float x, float y, Paint paint)
		{
			using var font = new SKFont (SKTypeface.Default, paint.TextSize);
			// Right alignment draws as left here, unlike Android.
			c.DrawText (text, x, y, paint.TextAlign == Paint.Align.Center ? SKTextAlign.Center : SKTextAlign.Left, font, paint.P);
		}
	}
}

namespace Android.Views
{
	public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3 }

	public class MotionEvent : Java.Lang.Object
	{
		public MotionEvent (MotionEventActions action, float x, float y) { Action = action; X = x; Y = y; }
		public MotionEventActions Action { get; }
		readonly float X, Y;
		public float GetX () => X;
		public float GetY () => Y;
		/// <summary>
		/// No history is ever kept, while Android can batch several points into one move event.
		/// </summary>
		public int HistorySize => 0;
		public float GetHistoricalX (int pos) => X;
		public float GetHistoricalY (int pos) => Y;
	}

	public class GestureDetector : Java.Lang.Object
	{
		readonly SimpleOnGestureListener listener;
		public GestureDetector (Android.Content.Context context, SimpleOnGestureListener listener) { this.listener = listener; }
		/// <summary>
		/// Only a single tap on Up is reported, with no timing or distance check, and OnLongPress
		/// is never called, unlike Android.
		/// </summary>
		public bool OnTouchEvent (MotionEvent e) => e.Action == MotionEventActions.Up && listener.OnSingleTapUp (e);

		public class SimpleOnGestureListener : Java.Lang.Object
		{
			public virtual bool OnSingleTapUp (MotionEvent e) => false;
			public virtual void OnLongPress (MotionEvent e) { }
		}
	}
}
