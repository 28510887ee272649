using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Graphics.Drawables;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Graphics.Drawable;
using Object = Java.Lang.Object;

namespace EvneNor.AppAndroid.Helpers;

/// <summary>
/// Resolves Html image sources of the form "name?color=#f00&amp;width=24dp" to resource drawables.
/// </summary>
public class ResourceImageGetter : Object, Android.Text.Html.IImageGetter
{
    /// <summary>
    /// Static cache shared by all instances; cached drawables are never evicted and the same
    /// instance is returned again.
    /// </summary>
    private static readonly Dictionary<string, Drawable> _cache = new Dictionary<string, Drawable>();
    private static readonly object _cacheLock = new object();

    public Drawable GetDrawable(string source)
    {
        // Lookup and creation share the lock, so a source is never read while another is added
        // nor created twice.
        lock (_cacheLock)
        {
            if (!_cache.ContainsKey(source))
            {
                _cache[source] = CreateDrawable(source);
            }
            return _cache[source];
        }
    }

    private static Drawable CreateDrawable(string source)
    {
        // Text before '?' is a numeric resource id or a drawable name; the rest are key=value
        // pairs, with keys matched in lower case.
        var parts = source.Split('?');
        var name = parts[0];
        var attributes = parts.Length > 1 ? parts[1] : string.Empty;

        var parameters = attributes.Split('&')
            .Where(s => !string.IsNullOrEmpty(s))
            .Select(a => a.Split('='))
            .ToDictionary(a => a[0].ToLower(), a => a[1]);

        var resources = Application.Context.Resources;
        if (!int.TryParse(name, out var id))
        {
            id = resources.GetIdentifier(name, "drawable", Application.Context.PackageName);
        }

        // Mutate keeps the tint and bounds off other users of the same resource.
        var drawable = AppCompatDrawableManager.Get().GetDrawable(Application.Context, id).Mutate();

        if (parameters.ContainsKey("color"))
        {
            DrawableCompat.SetTint(drawable, GetColor(parameters["color"]));
        }

        var width = drawable.IntrinsicWidth;
        var height = drawable.IntrinsicHeight;

        var aspectRatio = (float)drawable.IntrinsicWidth / drawable.IntrinsicHeight;

        // With one side given, the other follows the aspect ratio; for example a 48x24 drawable at
        // width 100 gets height 50.
        if (parameters.ContainsKey("width") && parameters.ContainsKey("height"))
        {
            width = GetPx(parameters["width"]);
            height = GetPx(parameters["height"]);
        }
        else if (parameters.ContainsKey("width"))
        {
            width = GetPx(parameters["width"]);
            height = (int)(width / aspectRatio);
        }
        else if (parameters.ContainsKey("height"))
        {
            height = GetPx(parameters["height"]);
            width = (int)(height * aspectRatio);
        }

        drawable.SetBounds(0, 0, width, height);

        return drawable;
    }

    /// <summary>
    /// Accepts 3, 4, 6 or 8 hex digits, with or without '#'; "#F0F" becomes "FFFF00FF".
    /// </summary>
    public static int GetColor(string color)
    {
        color = color.TrimStart('#');
        //Color is #000 or #000F so convert to 6 string that RGB is doubled
        if (color.Length == 3 || color.Length == 4)
        {
            color = new string(color.SelectMany(c => new[] { c, c }).ToArray());
        }

        //Lets assume its 6 or 8 and so has hte FF already in front
        //if you have a color without ff, then well color will be affected by transparency.
        if (color.Length == 6)
        {
            color = color.PadLeft(8, 'F');
        }

        //Now color will be FFRRGGBB even if you input #F0f or #FF000F
        return int.Parse(color, NumberStyles.HexNumber);
    }

    /// <summary>
    /// "sp" uses font scaling and "dp" or a bare number uses density; at density 2, "12dp" is 24px.
    /// </summary>
    public static int GetPx(string size)
    {
        if (size.EndsWith("sp"))
        {
            return (int) (int.Parse(size[0..^2]) * Application.Context.Resources.DisplayMetrics.ScaledDensity);
        }
        else if (size.EndsWith("dp"))
        {
            return (int) (int.Parse(size[0..^2]) * Application.Context.Resources.DisplayMetrics.Density);
        }
        return (int)(int.Parse(size) * Application.Context.Resources.DisplayMetrics.Density);
    }
}
