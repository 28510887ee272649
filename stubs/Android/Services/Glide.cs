// Stand-in for Glide (Bumptech.Glide) and the Kdd module injector: the injected AppGlideModule registers its model
// loaders; a load asks each loader that handles the model for its data fetcher, else reads file:// paths, and reports
// to the request listener. Java.Nio.ByteBuffer carries the bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Bumptech.Glide.Load;
using Bumptech.Glide.Load.Data;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Load.Model;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;

namespace Java.Nio
{
	public class ByteBuffer : Java.Lang.Object
	{
		public byte [] Array { get; private set; }
		public static ByteBuffer Wrap (byte [] bytes) => new ByteBuffer { Array = bytes };
		int position;
		public ByteBuffer Position (int newPosition) { position = newPosition; return this; }
		public ByteBuffer Get (byte [] dst, int offset, int length)
		{
			// Reading past the end throws ArgumentException from Array.Copy, not
			// BufferUnderflowException as in Java, and there is no limit.
			System.Array.Copy (Array, position, dst, offset, length);
			position += length;
			return this;
		}
	}
}

namespace Kdd.Glide.AppModuleInjector
{
	public static class GlideAppModuleInjector
	{
		public static void Inject (Bumptech.Glide.Module.AppGlideModule module) =>
			module.RegisterComponents (Android.App.Application.Context, Bumptech.Glide.Glide.Instance, Bumptech.Glide.Glide.Instance.Registry);
	}
}

namespace Bumptech.Glide.Module
{
	[AttributeUsage (AttributeTargets.Assembly)]
	public sealed class GlideModuleAttribute : Attribute
	{
		public GlideModuleAttribute (Type type) { }
	}

	public abstract class AppGlideModule : Java.Lang.Object
	{
		public virtual void RegisterComponents (Context context, Glide glide, Registry registry) { }
	}
}

namespace Bumptech.Glide.Load
{
	public sealed class DataSource : Java.Lang.Object
	{
		public string Name { get; }
		DataSource (string name) { Name = name; }
		public static DataSource Local { get; } = new DataSource ("LOCAL");
		public static DataSource Remote { get; } = new DataSource ("REMOTE");
	}
	public enum Priority { Immediate, High, Normal, Low }
	public class Options : Java.Lang.Object { }
	public interface IKey { }
}

namespace Bumptech.Glide.Signature
{
	public class ObjectKey : Java.Lang.Object, IKey
	{
		public ObjectKey (Java.Lang.Object o) { Object = o; }
		public Java.Lang.Object Object { get; }
	}
}

namespace Bumptech.Glide.Load.Data
{
	public interface IDataFetcherDataCallback
	{
		void OnDataReady (Java.Lang.Object data);
		void OnLoadFailed (Java.Lang.Exception e);
	}

	public interface IDataFetcher
	{
		void LoadData (Priority priority, IDataFetcherDataCallback callback);
		void Cleanup ();
		void Cancel ();
		Java.Lang.Class DataClass { get; }
		DataSource DataSource { get; }
	}
}

namespace Bumptech.Glide.Load.Model
{
	public class ModelLoaderLoadData : Java.Lang.Object
	{
		public ModelLoaderLoadData (IKey sourceKey, IDataFetcher fetcher) { Fetcher = fetcher; }
		public IDataFetcher Fetcher { get; }
	}

	public interface IModelLoader
	{
		ModelLoaderLoadData BuildLoadData (Java.Lang.Object model, int width, int height, Options options);
		bool Handles (Java.Lang.Object model);
	}

	public class MultiModelLoaderFactory : Java.Lang.Object { }

	public interface IModelLoaderFactory
	{
		IModelLoader Build (MultiModelLoaderFactory multiFactory);
		void Teardown ();
	}
}

namespace Bumptech.Glide.Load.Engine
{
	public class DiskCacheStrategy : Java.Lang.Object
	{
		public static DiskCacheStrategy All { get; } = new DiskCacheStrategy ();
		public static DiskCacheStrategy Data { get; } = new DiskCacheStrategy ();
	}

	public class GlideException : Java.Lang.Exception
	{
		public GlideException (string message) : base (message) { }
	}
}

namespace Bumptech.Glide.Request.Target
{
	public interface ITarget { }
	class ViewTarget : Java.Lang.Object, ITarget { }
}

namespace Bumptech.Glide.Request
{
	public interface IRequestListener
	{
		bool OnResourceReady (Java.Lang.Object resource, Java.Lang.Object model, ITarget target, DataSource dataSource, bool isFirstResource);
		bool OnLoadFailed (GlideException exception, Java.Lang.Object model, ITarget target, bool isFirstResource);
	}

	public interface IFutureTarget
	{
		Java.Lang.Object Get ();
	}
}

namespace Bumptech.Glide
{
	public class Registry : Java.Lang.Object
	{
		internal readonly List<IModelLoaderFactory> Factories = new List<IModelLoaderFactory> ();
		public Registry Prepend (Java.Lang.Class modelClass, Java.Lang.Class dataClass, IModelLoaderFactory factory)
		{
			// The model and data classes are ignored, and every factory is asked in turn, while
			// Glide picks loaders by those classes.
			Factories.Insert (0, factory);
			return this;
		}
	}

	public class Glide : Java.Lang.Object
	{
		public static Glide Instance { get; } = new Glide ();
		public Registry Registry { get; } = new Registry ();
		public static RequestManager With (Context context) => new RequestManager ();

		/// The bytes of a model: from the first registered loader that handles it, else from a file:// path.
		internal Task<byte []> Fetch (string model)
		{
			foreach (var factory in Registry.Factories) {
				var loader = factory.Build (new MultiModelLoaderFactory ());
				var m = new Java.Lang.String (model);
				if (!loader.Handles (m))
					continue;
				var callback = new Callback ();
				loader.BuildLoadData (m, 0, 0, new Options ()).Fetcher.LoadData (Priority.Normal, callback);
				return callback.Result.Task;
			}
			if (model.StartsWith ("file://"))
				return Task.Run (() => File.ReadAllBytes (model.Substring (7).TrimStart ('$')));
			return Task.FromException<byte []> (new GlideException ("No loader for " + model));
		}

		class Callback : Java.Lang.Object, IDataFetcherDataCallback
		{
			public readonly TaskCompletionSource<byte []> Result = new TaskCompletionSource<byte []> ();
			public void OnDataReady (Java.Lang.Object data) => Result.TrySetResult (((Java.Nio.ByteBuffer) data).Array);
			public void OnLoadFailed (Java.Lang.Exception e) => Result.TrySetException (e);
		}
	}

	public class RequestManager : Java.Lang.Object
	{
		public RequestBuilder Load (string model) => new RequestBuilder { Model = model };
		public RequestManager DownloadOnly () => this;
	}

	public class RequestBuilder : Java.Lang.Object, IFutureTarget
	{
		internal string Model;
		IRequestListener listener;
		bool onlyCache;

		/// <summary>
		/// Ignored here, as is CenterCrop, while Glide applies both.
		/// </summary>
		public RequestBuilder SetDiskCacheStrategy (DiskCacheStrategy strategy) => this;
		public RequestBuilder SetOnlyRetrieveFromCache (bool flag) { onlyCache = flag; return this; }
		public RequestBuilder CenterCrop () => this;
		public RequestBuilder Listener (IRequestListener listener) { this.listener = listener; return this; }
		public IFutureTarget Submit () => this;

		/// Downloads the model into the cache folder and returns that file.
		public Java.Lang.Object Get ()
		{
			var bytes = Glide.Instance.Fetch (Model).Result;
			var file = new Java.IO.File (Path.Combine (Android.App.Application.Context.CacheDir.Path, Math.Abs (Model.GetHashCode ()) + ".img"));
			File.WriteAllBytes (file.Path, bytes);
			return file;
		}

		public async void Into (Android.Widget.ImageView view)
		{
			var target = new ViewTarget ();
			var model = new Java.Lang.String (Model);
			try {
				if (onlyCache && !Model.StartsWith ("file://"))
					throw new GlideException ("Not in cache: " + Model);
				var bytes = await Glide.Instance.Fetch (Model);
				var drawable = new Android.Graphics.Drawables.Drawable { Name = Model, Bytes = bytes };
				// The data source is always reported as Remote, even for file reads, while Glide
				// reports where the data came from.
				if (listener?.OnResourceReady (drawable, model, target, DataSource.Remote, true) != true)
					view.SetImageDrawable (drawable);
			} catch (Exception e) {
				listener?.OnLoadFailed (e as GlideException ?? new GlideException ((e.InnerException ?? e).Message), model, target, true);
			}
		}
	}
}
