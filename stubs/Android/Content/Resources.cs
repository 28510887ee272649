// Stand-in for Android.Content.Res.Resources: resolves an id to its name through the app's Resource classes
// and reads values (strings, colours) from the XML under the resource folder (EVNENOR_RES, default 004_EvneNorAppAndroid/Resources).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Util
{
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
		public static string Folder => Environment.GetEnvironmentVariable ("EVNENOR_RES") ?? Path.Combine ("004_EvneNorAppAndroid", "Resources");

		public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics ();

		Dictionary<(string, string), string> values;

		/// The (kind, name) of a resource id, found among the constants of the loaded Resource.* classes.
		public static (string Kind, string Name) NameOf (int id)
		{
			foreach (var type in ResourceClasses ())
				foreach (var field in type.GetFields (BindingFlags.Public | BindingFlags.Static))
					if (field.IsLiteral && field.FieldType == typeof (int) && (int) field.GetRawConstantValue () == id)
						return (type.Name.ToLowerInvariant (), field.Name);
			return (null, null);
		}

		public int GetIdentifier (string name, string kind, string package)
		{
			foreach (var type in ResourceClasses ().Where (t => t.Name.Equals (kind, StringComparison.OrdinalIgnoreCase))) {
				var field = type.GetField (name, BindingFlags.Public | BindingFlags.Static);
				if (field != null)
					return (int) field.GetRawConstantValue ();
			}
			return 0;
		}

		static IEnumerable<Type> ResourceClasses () =>
			AppDomain.CurrentDomain.GetAssemblies ()
				.Where (a => !a.IsDynamic)
				.SelectMany (a => { try { return a.GetTypes (); } catch (ReflectionTypeLoadException e) { return e.Types.Where (t => t != null); } })
				.Where (t => t.DeclaringType?.Name == "Resource");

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
