/*
 * Keeps objects as JSON text files in the app's private internal storage, one file per id, named
 * id + ".json". Get returns default(T) when the file is missing or its content cannot be
 * deserialized. Save replaces the whole file.
 */
using Android.App;
using Android.Content;
using Newtonsoft.Json;
using System.IO;

namespace EvneNor.AppAndroid.Data
{
    public static class ObjectStorage
    {
        public static T Get<T>(string id)
        {
            string fileName = id + ".json";
            if (!Application.Context.GetFileStreamPath(fileName).Exists())
            {
                return default;
            }

            using var fis = Application.Context.OpenFileInput(fileName);
            using var reader = new StreamReader(fis);
            string strObj = reader.ReadToEnd();

            try
            {
                return JsonConvert.DeserializeObject<T>(strObj);
            }
            catch
            {
                // Only deserialization errors are caught here; errors from opening or reading the
                // file still propagate.
                return default;
            }
        }

        public static void Save<T>(string id, T objeto)
        {
            var fileName = id + ".json";

            // Private mode overwrites any existing content instead of appending to it.
            using var fos = Application.Context.OpenFileOutput(fileName, FileCreationMode.Private);
            using var writer = new StreamWriter(fos);
            writer.Write(JsonConvert.SerializeObject(objeto));
        }
    }
}
