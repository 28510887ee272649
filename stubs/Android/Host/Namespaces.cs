// Stand-in for small Mono.Android, Play Services and Java types that the binding signatures and the app name.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Interop
{
	[AttributeUsage (AttributeTargets.Method)]
	public sealed class ExportFieldAttribute : Attribute
	{
		public ExportFieldAttribute (string name) { Name = name; }
		public string Name { get; }
	}
}

namespace Java.Util.Concurrent
{
	public interface IExecutor : IJavaObject
	{
		void Execute (Java.Lang.IRunnable command);
	}

	[Register ("java/util/concurrent/TimeUnit")]
	public sealed class TimeUnit : Java.Lang.Object
	{
		public string Name { get; }
		TimeUnit (string name) { Name = name; }
		public static TimeUnit Milliseconds { get; } = new TimeUnit ("MILLISECONDS");
		public static TimeUnit Seconds { get; } = new TimeUnit ("SECONDS");
		public static TimeUnit Minutes { get; } = new TimeUnit ("MINUTES");
		/// <summary>
		/// Only milliseconds, seconds and minutes exist, and the multiplication can overflow,
		/// unlike Java's TimeUnit, which also has other units and saturates at Long.MAX_VALUE.
		/// </summary>
		public long ToMillis (long v) => Name == "SECONDS" ? v * 1000 : Name == "MINUTES" ? v * 60000 : v;
	}
}

namespace Android.Hardware.Camera2
{
	public sealed class CaptureResult : Java.Lang.Object
	{
		public sealed class Key : Java.Lang.Object { }
	}
}

namespace Android.OS
{
	public enum ParcelableWriteFlags { None = 0, ReturnValue = 1 }

	public interface IParcelable : IJavaObject
	{
		int DescribeContents ();
		void WriteToParcel (Parcel dest, ParcelableWriteFlags flags);
	}

	public interface IParcelableCreator : IJavaObject { }

	[Register ("android/os/Parcel")]
	public sealed class Parcel : Java.Lang.Object
	{
		public readonly List<object> Values = new List<object> ();
		internal int Position;
		public void WriteString (string value) => Values.Add (value);
		public string ReadString () => (string) Values [Position++];
	}
}

namespace Android.Gms.Common.Internal.SafeParcel
{
	[Register ("com/google/android/gms/common/internal/safeparcel/AbstractSafeParcelable")]
	public abstract class AbstractSafeParcelable : Java.Lang.Object, Android.OS.IParcelable
	{
		protected AbstractSafeParcelable () { }
		protected AbstractSafeParcelable (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual int DescribeContents () => 0;
		public virtual void WriteToParcel (Android.OS.Parcel dest, Android.OS.ParcelableWriteFlags flags) => dest.Values.Add (this);
	}
}

namespace AndroidX.Camera.Core
{
	[Register ("androidx/camera/core/CameraInfo", DoNotGenerateAcw = true)]
	public interface ICameraInfo : IJavaObject { }
}

namespace Firebase
{
	[Register ("com/google/firebase/FirebaseException")]
	public class FirebaseException : Java.Lang.Exception
	{
		public FirebaseException (string message) : base (message) { }
		protected FirebaseException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.Net
{
	[Register ("android/net/Uri")]
	public abstract class Uri : Java.Lang.Object, Android.OS.IParcelable
	{
		public int DescribeContents () => 0;
		/// <summary>
		/// Nothing is written, unlike Android's Uri, which writes its contents to the parcel.
		/// </summary>
		public void WriteToParcel (Android.OS.Parcel dest, Android.OS.ParcelableWriteFlags flags) { }
		protected Uri (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		Uri (string text) { this.text = text; }
		readonly string text;
		public override string ToString () => text;
		/// <summary>
		/// A string without a colon yields the whole text, unlike Android, which gives null for a
		/// relative URI.
		/// </summary>
		public string Scheme => text?.Split (':') [0];
		/// <summary>
		/// A relative string makes System.Uri throw, where Android's getPath returns the path.
		/// </summary>
		public string Path => text == null ? null : new System.Uri (text).AbsolutePath;
		public static Uri Parse (string uriString) => new Parsed (uriString);

		sealed class Parsed : Uri { public Parsed (string text) : base (text) { } }

		public sealed class Builder : Java.Lang.Object
		{
			string scheme, path = string.Empty, query = string.Empty;
			public Builder Scheme (string scheme) { this.scheme = scheme; return this; }
			public Builder Path (string path) { this.path = path; return this; }
			public Builder AppendQueryParameter (string key, string value)
			{
				query += (query.Length == 0 ? "?" : "&") + System.Uri.EscapeDataString (key) + "=" + System.Uri.EscapeDataString (value);
				return this;
			}
			public Uri Build () => Parse (scheme + ":" + path + query);
		}
	}
}

namespace Android.Gms.Tasks
{
	[Register ("com/google/android/gms/tasks/Task")]
	public abstract class Task : Java.Lang.Object
	{
		protected Task () { }
		protected Task (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public virtual bool IsSuccessful => false;
		public virtual bool IsCanceled => false;
		public virtual Java.Lang.Exception Exception => null;
		public virtual Java.Lang.Object Result => null;
		/// <summary>
		/// The listener runs at once on the calling thread, unlike Play Services, which calls it
		/// once the task completes, on the main thread.
		/// </summary>
		public virtual Task AddOnCompleteListener (IOnCompleteListener listener) { listener.OnComplete (this); return this; }
	}

	public interface IOnCompleteListener
	{
		void OnComplete (Task task);
	}

	/// A task already settled with its result or its failure.
	public class TaskCompletionSource : Java.Lang.Object
	{
		readonly Settled task = new Settled ();
		public Task Task => task;
		public void SetResult (Java.Lang.Object result) => task.result = result;
		public void SetException (Java.Lang.Exception exception) => task.exception = exception;

		class Settled : Task
		{
			internal Java.Lang.Object result;
			internal Java.Lang.Exception exception;
			/// <summary>
			/// A source whose result was never set already counts as successful with a null result,
			/// and a second SetResult overwrites instead of throwing as in Play Services.
			/// </summary>
			public override bool IsSuccessful => exception == null;
			public override Java.Lang.Exception Exception => exception;
			public override Java.Lang.Object Result => result;
		}
	}
}

namespace Android.Gms.Extensions
{
	public static class TasksExtensions
	{
		public static System.Threading.Tasks.Task<T> AsAsync<T> (this Android.Gms.Tasks.Task task) where T : Java.Lang.Object =>
			task.IsSuccessful ? System.Threading.Tasks.Task.FromResult ((T) task.Result) : System.Threading.Tasks.Task.FromException<T> (task.Exception);
	}
}

namespace Firebase.Crashlytics
{
	public class FirebaseCrashlytics : Java.Lang.Object
	{
		public static FirebaseCrashlytics Instance { get; } = new FirebaseCrashlytics ();
		public void RecordException (Java.Lang.Throwable throwable) => Console.Error.WriteLine ("[crashlytics] " + throwable.Message);
	}
}

namespace Java.IO
{
	[Register ("java/io/File")]
	public class File : Java.Lang.Object
	{
		public string Path { get; }
		public File (string path) { Path = path; }
		public File (File parent, string child) { Path = System.IO.Path.Combine (parent.Path, child); }
		public string AbsolutePath => System.IO.Path.GetFullPath (Path);
		public string CanonicalPath => AbsolutePath;
		public bool CreateNewFile ()
		{
			if (Exists ())
				return false;
			System.IO.File.Create (Path).Dispose ();
			return true;
		}
		public string Name => System.IO.Path.GetFileName (Path);
		public bool Exists () => System.IO.File.Exists (Path) || System.IO.Directory.Exists (Path);
		/// <summary>
		/// This returns true even when the directory already existed, unlike Java, which then
		/// returns false.
		/// </summary>
		public bool Mkdirs () { System.IO.Directory.CreateDirectory (Path); return true; }
		/// <summary>
		/// Directories are left in place, and the result is true even when nothing was deleted,
		/// unlike Java.
		/// </summary>
		public bool Delete () { if (System.IO.File.Exists (Path)) System.IO.File.Delete (Path); return true; }
		public override string ToString () => Path;
	}
}

namespace Android.Webkit
{
	/// The page a WebView is asked to load is kept, not rendered.
	public class WebView : Android.Views.ViewGroup
	{
		public WebView (Android.Content.Context context) : base (context) { }
		public string Url { get; private set; }
		public void LoadUrl (string url) { Url = url; }
	}
}

namespace Android.Graphics
{
	[Register ("android/graphics/PointF")]
	public class PointF : Java.Lang.Object
	{
		public float X, Y;
		public PointF () { }
		public PointF (float x, float y) { X = x; Y = y; }
	}
}

namespace Android.Util
{
	[Register ("android/util/SparseArray")]
	public class SparseArray : Java.Lang.Object
	{
		public readonly Dictionary<int, Java.Lang.Object> Values = new Dictionary<int, Java.Lang.Object> ();
	}
}

namespace Android.Widget
{
	[Register ("android/widget/FrameLayout")]
	public class FrameLayout : Android.Views.ViewGroup
	{
		public FrameLayout () { }
		public FrameLayout (Android.Content.Context context) : base (context) { }
	}
}
