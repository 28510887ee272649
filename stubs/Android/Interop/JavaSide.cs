// Stand-in for the Java VM: a handle table of Java objects and a registry of the Java side's methods,
// keyed by Java class and "name.signature", that the JNI stand-in hands each binding call to.
using System;
using System.Collections.Generic;

namespace Java.Interop
{
	public delegate object JavaMethod (JavaState self, JniArgumentValue[] args);

	public class JavaState
	{
		public IntPtr Handle;
		public string ClassName;
		public object Peer;
		public object Value;
		public int GlobalRefs;
		public Dictionary<string, object> Fields = new Dictionary<string, object> ();
	}

	public static class JavaSide
	{
		static long next = 0x1000;
		static readonly Dictionary<IntPtr, JavaState> objects = new Dictionary<IntPtr, JavaState> ();
		static readonly Dictionary<string, JavaMethod> methods = new Dictionary<string, JavaMethod> ();
		static readonly Dictionary<IntPtr, string> ids = new Dictionary<IntPtr, string> ();
		public static readonly Dictionary<string, Type> PeerTypes = new Dictionary<string, Type> ();

		public static IntPtr New (string className, object value = null)
		{
			lock (objects) {
				// Entries are never freed; every handle stays in the table for the life of the
				// process.
				var h = new IntPtr (next++);
				objects [h] = new JavaState { Handle = h, ClassName = className, Value = value };
				return h;
			}
		}

		public static JavaState State (IntPtr handle)
		{
			lock (objects)
				return handle != IntPtr.Zero && objects.TryGetValue (handle, out var s) ? s : null;
		}

		public static IntPtr Of (object o)
		{
			if (o == null)
				return IntPtr.Zero;
			if (o is JavaState js)
				return js.Handle;
			if (o is IJavaPeerable p)
				return p.PeerReference.Handle;
			if (o is string s)
				return New ("java/lang/String", s);
			return New (o.GetType ().FullName, o);
		}

		public static Type FindType (string className)
		{
			lock (PeerTypes) {
				if (className == null)
					return null;
				if (PeerTypes.TryGetValue (className, out var t))
					return t;
				foreach (var a in AppDomain.CurrentDomain.GetAssemblies ())
					foreach (var c in a.GetTypes ())
						if (!c.IsInterface && c.GetCustomAttributes (typeof (Android.Runtime.RegisterAttribute), false) is Android.Runtime.RegisterAttribute[] r && r.Length > 0 && r [0].Name == className && !c.Name.EndsWith ("Invoker"))
							return PeerTypes [className] = c;
				return PeerTypes [className] = null;
			}
		}

		public static object Get (IntPtr handle)
		{
			var s = State (handle);
			return s == null ? null : s.Peer ?? s.Value;
		}

		public static void Method (string className, string id, JavaMethod m) => methods [className + "|" + id] = m;

		/// <summary>
		/// Any name and signature get an id without a check, unlike JNI's GetMethodID, which throws
		/// NoSuchMethodError for a missing method.
		/// </summary>
		public static IntPtr MethodId (string name, string sig)
		{
			lock (ids) {
				var h = new IntPtr (next++);
				ids [h] = name + "." + sig;
				return h;
			}
		}

		public static object Invoke (string className, string id, IntPtr self, JniArgumentValue[] args)
		{
			var st = State (self);
			foreach (var c in new [] { st?.ClassName, className }) {
				if (c != null && methods.TryGetValue (c + "|" + id, out var m))
					return m (st, args);
			}
			throw new Java.Lang.UnsupportedOperationException ($"{className}.{id}");
		}

		public static string MethodName (IntPtr methodId)
		{
			lock (ids)
				return ids [methodId];
		}

		public static object Invoke (IntPtr self, IntPtr methodId, JniArgumentValue[] args)
		{
			return Invoke (State (self)?.ClassName, MethodName (methodId), self, args);
		}

		internal static void Bind (IntPtr handle, object peer)
		{
			var s = State (handle);
			if (s != null)
				s.Peer = peer;
		}
	}
}
