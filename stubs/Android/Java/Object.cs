// Stand-in for Mono.Android's Java.Lang.Object and Throwable: managed peers registered in the JavaSide handle table.
using System;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	[Register ("java/lang/Object")]
	public partial class Object : IJavaObject, IJavaPeerable
	{
		IntPtr handle;
		public IntPtr Handle => handle;
		public JniObjectReference PeerReference => new JniObjectReference (handle);
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));
		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => IntPtr.Zero;
		protected virtual Type ThresholdType => GetType ();

		public Object () { SetHandle (JavaSide.New (JniName (GetType ())), JniHandleOwnership.TransferLocalRef); }

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle == IntPtr.Zero ? JavaSide.New (JniName (GetType ())) : handle, transfer);
		}

		/// <summary>
		/// The transfer argument is ignored here, whereas Mono.Android uses it to decide whether to
		/// take over, copy or leave the JNI reference it is given.
		/// </summary>
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			var s = JavaSide.State (value);
			if (s != null && s.Peer == null)
				s.Peer = this;
		}

		public static string JniName (Type t)
		{
			for (; t != null; t = t.BaseType) {
				var r = t.GetCustomAttribute<RegisterAttribute> (false);
				if (r != null)
					return r.Name;
			}
			return "java/lang/Object";
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class => GetObject<T> (handle, transfer);

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class => (T) GetObject (handle, transfer, typeof (T));

		public static object GetObject (IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			var s = JavaSide.State (handle);
			if (s == null)
				return null;
			if (type.IsInstanceOfType (s.Peer))
				return s.Peer;
			if (type.IsInstanceOfType (s.Value))
				return s.Value;
			Type t = null;
			var pt = JavaSide.FindType (s.ClassName);
			if (pt != null && type.IsAssignableFrom (pt))
				t = pt;
			t ??= type;
			if (t.IsInterface || t.IsAbstract)
				t = t.Assembly.GetType (t.FullName + "Invoker") ?? t;
			return Activator.CreateInstance (t, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object [] { handle, transfer }, null);
		}

		/// <summary>
		/// Unlike Mono.Android, which throws InvalidCastException when the Java object is not an
		/// instance of T, this gives null for an unregistered handle and otherwise builds a T on
		/// the same handle.
		/// </summary>
		public T JavaCast<T> () where T : class => this as T ?? GetObject<T> (handle, JniHandleOwnership.DoNotTransfer);

		public Class Class => new Class (JavaSide.State (handle)?.ClassName ?? JniName (GetType ()));

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		/// <summary>
		/// Empty here, so disposing never releases the handle or unregisters the peer, unlike
		/// Mono.Android.
		/// </summary>
		protected virtual void Dispose (bool disposing) { }

		public virtual bool Equals (Object obj) => base.Equals (obj);
		public override string ToString () => JavaSide.State (handle)?.Value?.ToString () ?? base.ToString ();
		public override bool Equals (object obj) => ReferenceEquals (this, obj);
		public override int GetHashCode () => base.GetHashCode ();

		public static implicit operator Object (string s) => s == null ? null : new String (s);
		public static implicit operator Object (int v) => new Integer (v);
		public static implicit operator Object (bool v) => new Boolean (v);
		public static implicit operator Object (long v) => new Long (v);
		public static implicit operator Object (double v) => new Double (v);
		public static explicit operator string (Object o) => o?.ToString ();
	}

	public sealed class Class : Object
	{
		public string Name { get; }
		public Class (string name) { Name = name?.Replace ('/', '.'); }
		public static Class FromType (Type type) => new Class (Object.JniName (type));
		/// <summary>
		/// A nested class name keeps its '$' part here, unlike Java's getSimpleName, which gives
		/// only the inner name.
		/// </summary>
		public string SimpleName => Name?.Substring (Name.LastIndexOf ('.') + 1);
		/// <summary>
		/// This is the same as Name here, while Java's getCanonicalName turns '$' into '.' for
		/// nested classes.
		/// </summary>
		public string CanonicalName => Name;
		public override string ToString () => "class " + Name;
	}

	public interface ICharSequence : IJavaObject { }

	public sealed class String : Object, ICharSequence
	{
		readonly string value;
		public String (string value) : base (JavaSide.New ("java/lang/String", value), JniHandleOwnership.TransferLocalRef) { this.value = value; }
		public override string ToString () => value;
		public int Length () => value.Length;
	}

	public sealed class Integer : Object
	{
		readonly int value;
		public Integer (int value) { this.value = value; }
		public int IntValue () => value;
		public override string ToString () => value.ToString ();
	}

	public sealed class Long : Object
	{
		readonly long value;
		public Long (long value) { this.value = value; }
		public static Long ValueOf (long value) => new Long (value);
		public long LongValue () => value;
		public override string ToString () => value.ToString ();
	}

	public sealed class Double : Object
	{
		readonly double value;
		public Double (double value) { this.value = value; }
		public double DoubleValue () => value;
		/// <summary>
		/// Whole numbers print without a fraction, so 1 gives "1", not "1.0" as in Java.
		/// </summary>
		public override string ToString () => value.ToString (System.Globalization.CultureInfo.InvariantCulture);
	}

	public sealed class Boolean : Object
	{
		readonly bool value;
		public Boolean (bool value) { this.value = value; }
		public bool BooleanValue () => value;
		public override string ToString () => value ? "true" : "false";
	}

	[Register ("java/lang/Throwable")]
	public class Throwable : System.Exception, IJavaObject, IJavaPeerable
	{
		IntPtr handle;
		public IntPtr Handle => handle;
		public JniObjectReference PeerReference => new JniObjectReference (handle);
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Throwable", typeof (Throwable));
		public virtual JniPeerMembers JniPeerMembers => _members;
		protected virtual IntPtr ThresholdClass => IntPtr.Zero;
		protected virtual Type ThresholdType => GetType ();
		readonly string message;

		public Throwable () : this ((string) null) { }
		public Throwable (string message) : base (message) { this.message = message; handle = JavaSide.New (Object.JniName (GetType ()), this); JavaSide.State (handle).Peer = this; }
		public Throwable (string message, Throwable cause) : base (message, cause) { this.message = message; handle = JavaSide.New (Object.JniName (GetType ()), this); JavaSide.State (handle).Peer = this; }
		protected Throwable (IntPtr javaReference, JniHandleOwnership transfer)
		{
			handle = javaReference;
			var s = JavaSide.State (javaReference);
			message = s?.Fields.TryGetValue ("message", out var m) == true ? m as string : null;
			if (s != null && s.Peer == null)
				s.Peer = this;
		}

		public override string Message => message ?? base.Message;
		public virtual string LocalizedMessage => Message;
		public void Dispose () { }
		public static Throwable FromException (System.Exception e) => e as Throwable ?? new Throwable (e.Message);
		public void PrintStackTrace () => Console.Error.WriteLine (this);
	}

	[Register ("java/lang/Exception")]
	public class Exception : Throwable
	{
		public Exception () { }
		public Exception (string message) : base (message) { }
		public Exception (string message, Throwable cause) : base (message, cause) { }
		protected Exception (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("java/lang/RuntimeException")]
	public class RuntimeException : Exception
	{
		public RuntimeException () { }
		public RuntimeException (string message) : base (message) { }
		protected RuntimeException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("java/lang/UnsupportedOperationException")]
	public class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException (string message) : base (message) { }
	}

	[Register ("java/lang/IllegalStateException")]
	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException (string message) : base (message) { }
	}

	public interface IRunnable : IJavaObject
	{
		void Run ();
	}

	public sealed class Runnable : Object, IRunnable
	{
		readonly Action action;
		public Runnable (Action action) { this.action = action; }
		public void Run () => action ();
	}
}
