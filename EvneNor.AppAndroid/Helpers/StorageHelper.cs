/*
 * Provides image file locations: a fotos folder in the internal cache, created on demand, and new
 * empty JPEG files in the external cache or the app's external pictures folder.
 */
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;

namespace EvneNor.AppAndroid.Helpers;

public static class StorageHelper
{
    public static string GetFotosCachePath()
    {
        var path = Path.Combine(Application.Context.CacheDir.CanonicalPath, "fotos");

        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
        return path;
    }

    public static Java.IO.File CreateTempImageFile(Context context)
    {
        // A random GUID name makes a collision, and so the exception below, practically
        // impossible.
        var file = new Java.IO.File(context.ExternalCacheDir, $"{Guid.NewGuid()}.jpg");

        if (!file.CreateNewFile())
        {
            throw new Exception("Arquivo já existente " + file.AbsolutePath);
        }

        return file;
    }

    public static Java.IO.File CreateImageFile(Context context, string fileName)
    {
        var file = new Java.IO.File(context.GetExternalFilesDir(Android.OS.Environment.DirectoryPictures), fileName);
        // The caller picks the name here, so reusing a name throws instead of overwriting the
        // file.
        if (!file.CreateNewFile())
        {
            throw new Exception("Arquivo já existente " + file.AbsolutePath);
        }
        return file;
    }
}
