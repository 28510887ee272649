// Stand-in for Mono.Android, Play Services and Java namespaces that the binding code imports but whose
// members it does not call; small types the binding signatures name live here too.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang.Annotation { }
namespace Java.Net { }
namespace Java.Security { }
namespace Java.Util.Functions { }
namespace Java.Util.Logging { }
namespace Org.Xml.Sax { }
namespace Android.Gms.Common.Api { }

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
