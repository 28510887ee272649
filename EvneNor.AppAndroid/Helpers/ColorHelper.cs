/*
 * Formats an ARGB int as #RRGGBB, dropping alpha: 0x80336699 gives #336699.
 */
namespace EvneNor.AppAndroid.Helpers;

public static class ColorHelper
{
    public static string ToHTMLColor(this int color)
    {
        return "#" + (color & 0x00FFFFFF).ToString("X6");
    }
}
