// Stand-in for Java.Interop's JNI layer: each call the binding code makes is handed to JavaSide.
using System;
using System.Collections.Generic;

namespace Java.Interop
{
	public struct JniObjectReference
	{
		public IntPtr Handle;
		public JniObjectReference (IntPtr handle) { Handle = handle; }
		public bool IsValid => Handle != IntPtr.Zero;
	}

	public struct JniArgumentValue
	{
		public long L;
		public double D;
		public IntPtr Handle => new IntPtr (L);
		public JniArgumentValue (IntPtr v) { L = v.ToInt64 (); D = 0; }
		public JniArgumentValue (int v) { L = v; D = v; }
		public JniArgumentValue (long v) { L = v; D = v; }
		public JniArgumentValue (bool v) { L = v ? 1 : 0; D = L; }
		public JniArgumentValue (float v) { L = (long) v; D = v; }
		public JniArgumentValue (double v) { L = (long) v; D = v; }
		public JniArgumentValue (JniObjectReference v) : this (v.Handle) { }
		public JniArgumentValue (IJavaPeerable v) : this (v == null ? IntPtr.Zero : v.PeerReference.Handle) { }
		public int Int => (int) L;
		public bool Bool => L != 0;
		public object Object => JavaSide.Get (Handle);
		public T Peer<T> () where T : class, IJavaPeerable => Java.Lang.Object.GetObject<T> (Handle, Android.Runtime.JniHandleOwnership.DoNotTransfer);
	}

	public interface IJavaPeerable : IDisposable
	{
		JniObjectReference PeerReference { get; }
		JniPeerMembers JniPeerMembers { get; }
	}

	public class JniType
	{
		public JniObjectReference PeerReference { get; }
		public string Name { get; }
		public JniType (string name) { Name = name; PeerReference = new JniObjectReference (JavaSide.New ("java/lang/Class", name)); }
	}

	public class JniPeerMembers
	{
		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		JniType type;
		public JniType JniPeerType => type ??= new JniType (JniPeerTypeName);
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniStaticFields StaticFields { get; }

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			InstanceMethods = new JniInstanceMethods (this);
			StaticMethods = new JniStaticMethods (this);
			StaticFields = new JniStaticFields (this);
			lock (JavaSide.PeerTypes)
				if (JavaSide.PeerTypes.GetValueOrDefault (jniPeerTypeName) == null)
					JavaSide.PeerTypes [jniPeerTypeName] = managedPeerType;
		}

		internal static unsafe JniArgumentValue[] Args (string id, JniArgumentValue* p)
		{
			int n = p == null ? 0 : Count (id);
			var a = new JniArgumentValue [n];
			for (int i = 0; i < n; i++)
				a [i] = p [i];
			return a;
		}

		public static int Count (string id)
		{
			int s = id.IndexOf ('('), e = id.IndexOf (')'), n = 0;
			for (int i = s + 1; i < e; i++) {
				while (id [i] == '[')
					i++;
				if (id [i] == 'L')
					i = id.IndexOf (';', i);
				n++;
			}
			return n;
		}

		static T Cast<T> (object o) => o == null ? default : (T) Convert.ChangeType (o, typeof (T));

		public sealed class JniInstanceMethods
		{
			readonly JniPeerMembers m;
			internal JniInstanceMethods (JniPeerMembers m) { this.m = m; }
			unsafe object Call (string id, IJavaPeerable self, JniArgumentValue* args) => JavaSide.Invoke (m.JniPeerTypeName, id, self.PeerReference.Handle, Args (id, args));
			unsafe JniObjectReference Obj (string id, IJavaPeerable self, JniArgumentValue* args) => new JniObjectReference (JavaSide.Of (Call (id, self, args)));
			/// <summary>
			/// The constructor and its arguments are ignored; only an empty object of this peer's
			/// Java class is created, and FinishCreateInstance does nothing.
			/// </summary>
			public unsafe JniObjectReference StartCreateInstance (string ctor, Type declaringType, JniArgumentValue* args) => new JniObjectReference (JavaSide.New (m.JniPeerTypeName));
			public unsafe void FinishCreateInstance (string ctor, IJavaPeerable self, JniArgumentValue* args) { }
			public unsafe void InvokeVirtualVoidMethod (string id, IJavaPeerable self, JniArgumentValue* args) => Call (id, self, args);
			public unsafe void InvokeAbstractVoidMethod (string id, IJavaPeerable self, JniArgumentValue* args) => Call (id, self, args);
			/// <summary>
			/// Virtual, abstract and nonvirtual calls all dispatch alike, first on the object's own
			/// class and then on this type, unlike JNI's nonvirtual call, which runs the named
			/// class's method.
			/// </summary>
			public unsafe void InvokeNonvirtualVoidMethod (string id, IJavaPeerable self, JniArgumentValue* args) => Call (id, self, args);
			public unsafe JniObjectReference InvokeVirtualObjectMethod (string id, IJavaPeerable self, JniArgumentValue* args) => Obj (id, self, args);
			public unsafe JniObjectReference InvokeAbstractObjectMethod (string id, IJavaPeerable self, JniArgumentValue* args) => Obj (id, self, args);
			public unsafe JniObjectReference InvokeNonvirtualObjectMethod (string id, IJavaPeerable self, JniArgumentValue* args) => Obj (id, self, args);
			public unsafe int InvokeVirtualInt32Method (string id, IJavaPeerable self, JniArgumentValue* args) => Cast<int> (Call (id, self, args));
			public unsafe int InvokeAbstractInt32Method (string id, IJavaPeerable self, JniArgumentValue* args) => Cast<int> (Call (id, self, args));
			public unsafe int InvokeNonvirtualInt32Method (string id, IJavaPeerable self, JniArgumentValue* args) => Cast<int> (Call (id, self, args));
			public unsafe long InvokeAbstractInt64Method (string id, IJavaPeerable self, JniArgumentValue* args) => Cast<long> (Call (id, self, args));
			public unsafe bool InvokeVirtualBooleanMethod (string id, IJavaPeerable self, JniArgumentValue* args) => Cast<bool> (Call (id, self, args));
			public unsafe bool InvokeAbstractBooleanMethod (string id, IJavaPeerable self, JniArgumentValue* args) => Cast<bool> (Call (id, self, args));
			public unsafe bool InvokeNonvirtualBooleanMethod (string id, IJavaPeerable self, JniArgumentValue* args) => Cast<bool> (Call (id, self, args));
		}

		public sealed class JniStaticMethods
		{
			readonly JniPeerMembers m;
			internal JniStaticMethods (JniPeerMembers m) { this.m = m; }
			unsafe object Call (string id, JniArgumentValue* args) => JavaSide.Invoke (m.JniPeerTypeName, id, IntPtr.Zero, Args (id, args));
			public unsafe void InvokeVoidMethod (string id, JniArgumentValue* args) => Call (id, args);
			public unsafe JniObjectReference InvokeObjectMethod (string id, JniArgumentValue* args) => new JniObjectReference (JavaSide.Of (Call (id, args)));
		}

		public sealed class JniStaticFields
		{
			readonly JniPeerMembers m;
			internal JniStaticFields (JniPeerMembers m) { this.m = m; }
			/// <summary>
			/// The field is read by calling a registered method under the field's id; no Java field
			/// exists.
			/// </summary>
			public JniObjectReference GetObjectValue (string id) => new JniObjectReference (JavaSide.Of (JavaSide.Invoke (m.JniPeerTypeName, id, IntPtr.Zero, new JniArgumentValue [0])));
		}
	}
}
