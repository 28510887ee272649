// Stand-in for Android.Content.Res.Resources: resolves an id to its name through the app's Resource classes
// and reads values (strings, colours) from the XML under the resource folder (EVNENOR_RES, default EvneNor.AppAndroid/Resources).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Util
{
	/// <summary>
	/// Imitates Android logging, display metrics and resources: Log writes to standard error, and
	/// Resources maps ids to names by reflecting over the loaded Resource classes, then reads
	/// string and colour values from the values XML files under Folder.
	/// </summary>
	public static class Log
	{
		public static int Error (string tag, string format, params object [] args) => Write ("E", tag, string.Format (format, args));
		public static int Error (string tag, Java.Lang.Throwable tr, string msg) => Write ("E", tag, msg + ": " + tr?.Message);
		static int Write (string level, string tag, string msg) { Console.Error.WriteLine ($"{level}/{tag}: {msg}"); return 0; }
	}

	public enum ComplexUnitType { Px = 0, Dip = 1 }

	public static class TypedValue
	{
		public static float ApplyDimension (ComplexUnitType unit, float value, DisplayMetrics metrics) => unit == ComplexUnitType.Dip ? value * metrics.Density : value;
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density { get; set; } = 1;
		public float ScaledDensity { get; set; } = 1;
	}
}

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		public static Resources System { get; } = new Resources ();
		public static string Folder => Environment.GetEnvironmentVariable ("EVNENOR_RES") ?? Path.Combine ("EvneNor.AppAndroid", "Resources");

		public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics ();

		Dictionary<(string, string), string> values;

		static Dictionary<int, (string Kind, string Name)> names;
		static Dictionary<(string, string), int> ids;
		static int assemblies;

		/// The app's resource constants (the loaded Resource.* classes), read again only when more assemblies are loaded.
		static void Load ()
		{
			var loaded = AppDomain.CurrentDomain.GetAssemblies ();
			if (names != null && loaded.Length == assemblies)
				return;
			var n = new Dictionary<int, (string, string)> ();
			var i = new Dictionary<(string, string), int> ();
			foreach (var type in loaded.Where (a => !a.IsDynamic)
					.SelectMany (a => { try { return a.GetTypes (); } catch (ReflectionTypeLoadException e) { return e.Types.Where (t => t != null); } })
					.Where (t => t.DeclaringType?.Name == "Resource"))
				foreach (var field in type.GetFields (BindingFlags.Public | BindingFlags.Static))
					if (field.IsLiteral && field.FieldType == typeof (int)) {
						var key = (type.Name.ToLowerInvariant (), field.Name);
						n.TryAdd ((int) field.GetRawConstantValue (), key);
						i.TryAdd (key, (int) field.GetRawConstantValue ());
					}
			(names, ids, assemblies) = (n, i, loaded.Length);
		}

		/// The (kind, name) of a resource id.
		public static (string Kind, string Name) NameOf (int id)
		{
			Load ();
			return names.TryGetValue (id, out var r) ? r : (null, null);
		}

		public int GetIdentifier (string name, string kind, string package)
		{
			Load ();
			// The package argument is ignored here, unlike Android, which looks the name up in
			// that package; a name that is not found gives 0 in both.
			return ids.GetValueOrDefault ((kind.ToLowerInvariant (), name));
		}

		public string Value (string kind, string name)
		{
			if (values == null) {
				var read = new Dictionary<(string, string), string> ();
				var folder = Path.Combine (Folder, "values");
				if (Directory.Exists (folder))
					foreach (var file in Directory.GetFiles (folder, "*.xml"))
						foreach (var e in XDocument.Load (file).Root.Elements ())
							read [(e.Name.LocalName, (string) e.Attribute ("name"))] = e.Value;
				values = read;
			}
			return values.TryGetValue ((kind, name), out var v) ? v : null;
		}

		public string GetString (int id)
		{
			var (_, name) = NameOf (id);
			return Value ("string", name) ?? throw new NotFoundException ("String resource ID #0x" + id.ToString ("x"));
		}

		public int GetColor (int id)
		{
			var (_, name) = NameOf (id);
			var text = Value ("color", name) ?? throw new NotFoundException ("Color resource ID #0x" + id.ToString ("x"));
			return Android.Graphics.Color.ParseColor (text).ToArgb ();
		}

		public class NotFoundException : Java.Lang.RuntimeException
		{
			public NotFoundException (string message) : base (message) { }
		}
	}
}
