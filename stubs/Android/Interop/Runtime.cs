// Stand-in for Mono.Android's Android.Runtime: JNIEnv, JValue, Register and the marshalling delegates,
// all working on the JavaSide handle table.
using System;
using System.Linq;
using Java.Interop;

namespace Android.Runtime
{
	public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2, DoNotRegister = 0x10 }

	// Stand-in: resource ids are the app's constants as they stand; nothing to rewrite at run time.
	public static class ResourceIdManager
	{
		public static void UpdateIdValues () { }
	}

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	[AttributeUsage (AttributeTargets.All, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
		public int ApiSince { get; set; }
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector) : this (name) { Signature = signature; Connector = connector; }
	}

	[AttributeUsage (AttributeTargets.All)]
	public sealed class PreserveAttribute : Attribute
	{
		public bool AllMembers { get; set; }
		public bool Conditional { get; set; }
	}

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property)]
	public sealed class GeneratedEnumAttribute : Attribute { }

	public class XAPeerMembers : JniPeerMembers
	{
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) { }
		/// <summary>
		/// The interface flag is ignored.
		/// </summary>
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface) : base (jniPeerTypeName, managedPeerType) { }
	}

	public struct JValue
	{
		public long L;
		public double D;
		public JValue (IntPtr v) { L = v.ToInt64 (); D = 0; }
		public JValue (int v) { L = v; D = v; }
		public JValue (long v) { L = v; D = v; }
		public JValue (bool v) { L = v ? 1 : 0; D = L; }
		public JValue (float v) { L = (long) v; D = v; }
		public JValue (double v) { L = (long) v; D = v; }
		public JValue (IJavaObject v) : this (v == null ? IntPtr.Zero : v.Handle) { }
	}

	public static class JNINativeWrapper
	{
		/// <summary>
		/// The delegate comes back unwrapped, so managed exceptions are not caught and passed to
		/// Java as in Mono.Android.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static class JNIEnv
	{
		public static IntPtr Handle => IntPtr.Zero;
		public static IntPtr NewString (string s) => s == null ? IntPtr.Zero : JavaSide.New ("java/lang/String", s);
		public static string GetString (IntPtr h, JniHandleOwnership t) => JavaSide.Get (h)?.ToString ();
		/// <summary>
		/// Local references are not tracked, and global ones are only counted down; no object is
		/// ever freed.
		/// </summary>
		public static void DeleteLocalRef (IntPtr h) { }
		public static void DeleteGlobalRef (IntPtr h) { if (JavaSide.State (h) is { } s) s.GlobalRefs--; }
		public static IntPtr NewGlobalRef (IntPtr h) { if (JavaSide.State (h) is { } s) s.GlobalRefs++; return h; }
		public static IntPtr GetObjectClass (IntPtr h) => JavaSide.New ("java/lang/Class", JavaSide.State (h)?.ClassName);
		public static string GetClassNameFromInstance (IntPtr h) => JavaSide.State (h)?.ClassName?.Replace ('/', '.');
		/// <summary>
		/// The class is ignored, so any nonzero handle counts, and a zero handle gives false,
		/// whereas JNI's IsInstanceOf gives true for null.
		/// </summary>
		public static bool IsInstanceOf (IntPtr h, IntPtr klass) => h != IntPtr.Zero;
		/// <summary>
		/// The class is ignored; the id names the method only by name and signature.
		/// </summary>
		public static IntPtr GetMethodID (IntPtr klass, string name, string sig) => JavaSide.MethodId (name, sig);
		public static IntPtr ToLocalJniHandle (IJavaObject o) => o == null ? IntPtr.Zero : o.Handle;

		static unsafe JniArgumentValue[] Args (IntPtr id, JValue* p)
		{
			var a = new JniArgumentValue [p == null ? 0 : JniPeerMembers.Count (JavaSide.MethodName (id))];
			for (int i = 0; i < a.Length; i++)
				a [i] = new JniArgumentValue (p [i].L) { D = p [i].D };
			return a;
		}
		static unsafe object Call (IntPtr h, IntPtr id, JValue* args) => JavaSide.Invoke (h, id, Args (id, args));
		public static unsafe void CallVoidMethod (IntPtr h, IntPtr id, JValue* args) => Call (h, id, args);
		public static unsafe void CallVoidMethod (IntPtr h, IntPtr id) => CallVoidMethod (h, id, null);
		public static unsafe IntPtr CallObjectMethod (IntPtr h, IntPtr id, JValue* args) => JavaSide.Of (Call (h, id, args));
		public static unsafe IntPtr CallObjectMethod (IntPtr h, IntPtr id) => CallObjectMethod (h, id, null);
		public static unsafe int CallIntMethod (IntPtr h, IntPtr id, JValue* args) => Convert.ToInt32 (Call (h, id, args));
		public static unsafe int CallIntMethod (IntPtr h, IntPtr id) => CallIntMethod (h, id, null);
		public static unsafe long CallLongMethod (IntPtr h, IntPtr id) => CallLongMethod (h, id, null);
		public static unsafe long CallLongMethod (IntPtr h, IntPtr id, JValue* args) => Convert.ToInt64 (Call (h, id, args));
		public static unsafe bool CallBooleanMethod (IntPtr h, IntPtr id) => CallBooleanMethod (h, id, null);
		public static unsafe bool CallBooleanMethod (IntPtr h, IntPtr id, JValue* args) => Convert.ToBoolean (Call (h, id, args));

		public static IntPtr StartCreateInstance (string jniClassName, string sig) => JavaSide.New (jniClassName);
		public static void FinishCreateInstance (IntPtr h, string sig) { }

		public static IntPtr NewArray (int[] a) => a == null ? IntPtr.Zero : JavaSide.New ("[I", a.ToArray ());
		public static void CopyArray (IntPtr src, int[] dest) { if (JavaSide.Get (src) is int[] s && dest != null) Array.Copy (s, dest, Math.Min (s.Length, dest.Length)); }
		public static void CopyArray (int[] src, IntPtr dest) { if (JavaSide.Get (dest) is int[] d && src != null) Array.Copy (src, d, Math.Min (src.Length, d.Length)); }
		/// <summary>
		/// The element type is ignored, and the stored array is cloned as it is.
		/// </summary>
		public static Array GetArray (IntPtr h, JniHandleOwnership t, Type elementType) => (JavaSide.Get (h) as Array)?.Clone () as Array;
	}
}

public delegate void _JniMarshal_PP_V (IntPtr jnienv, IntPtr klass);
public delegate int _JniMarshal_PP_I (IntPtr jnienv, IntPtr klass);
public delegate long _JniMarshal_PP_J (IntPtr jnienv, IntPtr klass);
public delegate IntPtr _JniMarshal_PP_L (IntPtr jnienv, IntPtr klass);
public delegate bool _JniMarshal_PP_Z (IntPtr jnienv, IntPtr klass);
public delegate IntPtr _JniMarshal_PPFF_L (IntPtr jnienv, IntPtr klass, float p0, float p1);
public delegate bool _JniMarshal_PPIIIILI_Z (IntPtr jnienv, IntPtr klass, int p0, int p1, int p2, int p3, IntPtr p4, int p5);
public delegate bool _JniMarshal_PPIILLI_Z (IntPtr jnienv, IntPtr klass, int p0, int p1, IntPtr p2, IntPtr p3, int p4);
public delegate void _JniMarshal_PPIJ_V (IntPtr jnienv, IntPtr klass, int p0, long p1);
public delegate void _JniMarshal_PPI_V (IntPtr jnienv, IntPtr klass, int p0);
public delegate void _JniMarshal_PPJIL_V (IntPtr jnienv, IntPtr klass, long p0, int p1, IntPtr p2);
public delegate void _JniMarshal_PPLI_V (IntPtr jnienv, IntPtr klass, IntPtr p0, int p1);
public delegate void _JniMarshal_PPLJI_V (IntPtr jnienv, IntPtr klass, IntPtr p0, long p1, int p2);
public delegate void _JniMarshal_PPLJJ_V (IntPtr jnienv, IntPtr klass, IntPtr p0, long p1, long p2);
public delegate void _JniMarshal_PPLJLLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, long p1, IntPtr p2, IntPtr p3, IntPtr p4, IntPtr p5);
public delegate void _JniMarshal_PPLJLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, long p1, IntPtr p2, IntPtr p3, IntPtr p4);
public delegate bool _JniMarshal_PPLLJ_Z (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, long p2);
public delegate IntPtr _JniMarshal_PPLLLL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3);
public delegate int _JniMarshal_PPLL_I (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
public delegate IntPtr _JniMarshal_PPLL_L (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
public delegate void _JniMarshal_PPLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);
public delegate int _JniMarshal_PPL_I (IntPtr jnienv, IntPtr klass, IntPtr p0);
public delegate IntPtr _JniMarshal_PPL_L (IntPtr jnienv, IntPtr klass, IntPtr p0);
public delegate void _JniMarshal_PPL_V (IntPtr jnienv, IntPtr klass, IntPtr p0);
