// Stand-in for Mono.Android's JavaList/JavaDictionary: managed collections that cross the JavaSide handle table.
using System;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
	/// <summary>
	/// Unlike Mono.Android's JavaList, which wraps a java.util.ArrayList, this is a plain managed
	/// list.
	/// </summary>
	public class JavaList<T> : List<T>
	{
		public JavaList () { }
		public JavaList (IEnumerable<T> items) : base (items) { }

		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			var o = JavaSide.Get (handle);
			return o == null ? null : o as IList<T> ?? new JavaList<T> ((IEnumerable<T>) o);
		}

		public static IntPtr ToLocalJniHandle (IList<T> items) => items == null ? IntPtr.Zero : JavaSide.New ("java/util/List", items);
	}

	public class JavaDictionary<K, V> : Dictionary<K, V>
	{
		public static IDictionary<K, V> FromJniHandle (IntPtr handle, JniHandleOwnership transfer) => JavaSide.Get (handle) as IDictionary<K, V>;

		public static IntPtr ToLocalJniHandle (IDictionary<K, V> items) => items == null ? IntPtr.Zero : JavaSide.New ("java/util/Map", items);
	}
}
