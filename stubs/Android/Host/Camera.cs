// Stand-in for CameraX (Core, Lifecycle, View), Guava's ListenableFuture and Java.Util.Concurrent executors: the device's
// camera has no sensor; the start's typed camera command feeds an image file, whose luminance reaches the bound analyzer.
using System;
using System.Collections.Concurrent;
using System.Threading;
using Android.Content;
using Android.OS;

namespace Android.Util
{
	/// <summary>
	/// Imitates CameraX, a Guava future and a single-thread executor, so that a fed image file
	/// reaches the bound analyzers. ProcessCameraProvider keeps the activity and use cases from the
	/// last BindToLifecycle, and Feed checks that activity against the current one. For each bound
	/// ImageAnalysis with an analyzer, Feed decodes the file into a luminance frame, runs the
	/// analyzer on its executor and waits for it.
	/// </summary>
	public class Size : Java.Lang.Object
	{
		public Size (int width, int height) { Width = width; Height = height; }
		public int Width { get; }
		public int Height { get; }
	}
}

namespace Java.Util.Concurrent
{
	public interface IExecutorService : IExecutor { }

	public static class Executors
	{
		public static IExecutorService NewSingleThreadExecutor () => new SingleThreadExecutor ();

		class SingleThreadExecutor : Java.Lang.Object, IExecutorService
		{
			readonly BlockingCollection<Java.Lang.IRunnable> queue = new BlockingCollection<Java.Lang.IRunnable> ();
			public SingleThreadExecutor () => new Thread (() => { foreach (var r in queue.GetConsumingEnumerable ()) r.Run (); }) { IsBackground = true }.Start ();
			public void Execute (Java.Lang.IRunnable command) => queue.Add (command);
		}
	}
}

namespace Google.Common.Util.Concurrent
{
	public interface IListenableFuture : global::Android.Runtime.IJavaObject
	{
		void AddListener (Java.Lang.IRunnable listener, Java.Util.Concurrent.IExecutor executor);
		Java.Lang.Object Get ();
	}
}

namespace AndroidX.Camera.Core
{
	public abstract class UseCase : Java.Lang.Object { }

	public class Preview : UseCase
	{
		public interface ISurfaceProvider { }
		public void SetSurfaceProvider (ISurfaceProvider provider) { }

		public class Builder : Java.Lang.Object
		{
			public Preview Build () => new Preview ();
		}
	}

	public interface IImageProxyPlaneProxy
	{
		Java.Nio.ByteBuffer Buffer { get; }
	}

	public interface IImageProxy
	{
		int Width { get; }
		int Height { get; }
		IImageProxyPlaneProxy [] GetPlanes ();
		void Close ();
	}

	public class ImageAnalysis : UseCase
	{
		public const int StrategyKeepOnlyLatest = 0;

		public interface IAnalyzer
		{
			void Analyze (IImageProxy image);
		}

		internal Java.Util.Concurrent.IExecutor Executor;
		internal IAnalyzer Analyzer;
		public void SetAnalyzer (Java.Util.Concurrent.IExecutor executor, IAnalyzer analyzer) { Executor = executor; Analyzer = analyzer; }

		public class Builder : Java.Lang.Object
		{
			/// <summary>
			/// The size is ignored in this stub, unlike CameraX, which picks the analysis
			/// resolution from it; each frame keeps the image's own size.
			/// </summary>
			public Builder SetDefaultResolution (Android.Util.Size size) => this;
			public Builder SetBackpressureStrategy (int strategy) => this;
			public ImageAnalysis Build () => new ImageAnalysis ();
		}
	}

	public class CameraSelector : Java.Lang.Object
	{
		public const int LensFacingBack = 1;

		public class Builder : Java.Lang.Object
		{
			public Builder RequireLensFacing (int lensFacing) => this;
			public CameraSelector Build () => new CameraSelector ();
		}
	}

	/// A frame of the fed image: its luminance as the Y plane, rows without padding.
	class LuminanceFrame : Java.Lang.Object, IImageProxy, IImageProxyPlaneProxy
	{
		public LuminanceFrame (string path)
		{
			using var bitmap = SkiaSharp.SKBitmap.Decode (path) ?? throw new System.IO.IOException ("not an image: " + path);
			Width = bitmap.Width;
			Height = bitmap.Height;
			var y = new byte [Width * Height];
			for (int row = 0; row < Height; row++)
				for (int col = 0; col < Width; col++) {
					var c = bitmap.GetPixel (col, row);
					y [row * Width + col] = (byte) ((c.Red * 299 + c.Green * 587 + c.Blue * 114) / 1000);
				}
			Buffer = Java.Nio.ByteBuffer.Wrap (y);
		}

		public int Width { get; }
		public int Height { get; }
		public Java.Nio.ByteBuffer Buffer { get; }
		public IImageProxyPlaneProxy [] GetPlanes () => new IImageProxyPlaneProxy [] { this };
		public void Close () { }
	}
}

namespace AndroidX.Camera.Lifecycle
{
	using AndroidX.Camera.Core;

	public class ProcessCameraProvider : Java.Lang.Object
	{
		static readonly ProcessCameraProvider instance = new ProcessCameraProvider ();
		Android.App.Activity owner;
		UseCase [] bound = new UseCase [0];

		public static Google.Common.Util.Concurrent.IListenableFuture GetInstance (Context context) => new Ready (instance);

		public void UnbindAll () => bound = new UseCase [0];

		public Java.Lang.Object BindToLifecycle (Java.Lang.Object lifecycleOwner, CameraSelector selector, params UseCase [] useCases)
		{
			owner = (Android.App.Activity) lifecycleOwner;
			bound = useCases;
			// Returns null, unlike CameraX, whose BindToLifecycle returns the bound Camera.
			return null;
		}

		/// The device's camera sees the image at path: each analyzer bound by the shown activity gets the frame,
		/// and the call returns once it is analysed. False when no shown activity has the camera.
		public static bool Feed (string path)
		{
			var p = instance;
			if (p.owner == null || p.owner != Android.App.Activity.Current || p.owner.IsFinishing)
				return false;
			foreach (var analysis in p.bound) {
				if (!(analysis is ImageAnalysis a) || a.Analyzer == null)
					continue;
				var frame = new LuminanceFrame (path);
				using var done = new ManualResetEventSlim ();
				a.Executor.Execute (new Java.Lang.Runnable (() => { try { a.Analyzer.Analyze (frame); } finally { done.Set (); } }));
				done.Wait ();
			}
			return true;
		}

		class Ready : Java.Lang.Object, Google.Common.Util.Concurrent.IListenableFuture
		{
			readonly Java.Lang.Object value;
			public Ready (Java.Lang.Object value) { this.value = value; }
			public void AddListener (Java.Lang.IRunnable listener, Java.Util.Concurrent.IExecutor executor) => executor.Execute (listener);
			public Java.Lang.Object Get () => value;
		}
	}
}

namespace AndroidX.Camera.View
{
	[Android.Runtime.Register ("androidx/camera/view/PreviewView")]
	public class PreviewView : Android.Widget.FrameLayout, AndroidX.Camera.Core.Preview.ISurfaceProvider
	{
		public PreviewView (Context context) : base (context) { }
		public AndroidX.Camera.Core.Preview.ISurfaceProvider SurfaceProvider => this;
	}
}

namespace ZXing.Android
{
	/// ZXing.Net's reader over luminance sources.
	public class BarcodeReader : ZXing.BarcodeReaderGeneric { }
}
