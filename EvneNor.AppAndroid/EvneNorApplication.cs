using Android.App;
using Android.Content;
using Android.Runtime;
using Java.Lang;
using Bumptech.Glide;
using Bumptech.Glide.Load;
using Java.Nio;
using Bumptech.Glide.Load.Model;
using Bumptech.Glide.Load.Data;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Module;
using Bumptech.Glide.Signature;
using Exception = System.Exception;
using EvneNor.AppAndroid.Services;
using System;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;
using Kdd.Glide.AppModuleInjector;
using Android.Content.PM;
using Android.OS;

[assembly:GlideModule(typeof(EvneNor.AppAndroid.CarbonoGlideModule))]

namespace EvneNor.AppAndroid {
    [Application(Debuggable = false)]
    public class EvneNorApplication : Application {
        public EvneNorApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
        }

        public override void OnCreate() {
            try {
                // The preferences file only stores the "fixed" flag, so the deletion below runs
                // once per install and never again once the flag is written.
                ISharedPreferences prefs = GetSharedPreferences("google_bug_154855417", FileCreationMode.Private);

                if (!prefs.Contains("fixed")) {
                    // https://issuetracker.google.com/issues/154855417
                    Java.IO.File appDb = new Java.IO.File(FilesDir, "ZoomTables.data");
                    Java.IO.File appCheckDb = new Java.IO.File(FilesDir, "SavedClientParameters.data.cs");
                    // These two names end with the package name, so they match only the files this
                    // app itself created.
                    Java.IO.File firebaseAppCheckDb = new Java.IO.File(FilesDir, "DATA_ServerControlledParametersManager.data." + BaseContext.PackageName);
                    Java.IO.File firebaseAppCheckDb2 = new Java.IO.File(FilesDir, "DATA_ServerControlledParametersManager.data.v1." + BaseContext.PackageName);

                    // Delete returns false rather than throwing when a file does not exist, so a
                    // fresh install with none of these files still reaches the flag write.
                    appDb.Delete();
                    appCheckDb.Delete();
                    firebaseAppCheckDb.Delete();
                    firebaseAppCheckDb2.Delete();

                    // The flag is written only after all four deletions return, so an exception
                    // before this point leaves it unset and the cleanup is retried on the next
                    // start.
                    prefs.Edit().PutBoolean("fixed", true).Apply();
                }
            } catch (Exception) {
                
            }
        }
    }

    internal class CarbonoGlideModule : AppGlideModule {
        public override void RegisterComponents(Context context, Glide glide, Registry registry) {
            // Register a model loader that handles your custom URL scheme
            registry.Prepend(Class.FromType(typeof(Java.Lang.String)), Class.FromType(typeof(ByteBuffer)), new CarbonoApiModelLoaderFactory());
        }
    }

    /// <summary>
    /// This class creates your custom model loader.
    /// </summary>
    internal class CarbonoApiModelLoaderFactory : Java.Lang.Object, IModelLoaderFactory {
        public IModelLoader Build(MultiModelLoaderFactory loaderFactory) {
            return new CarbonoApiModelLoader();
        }

        public void Teardown() {
        }
    }

    /// <summary>
    /// This class decides whether to handle the URL and provides the data fetcher.
    /// </summary>
    internal class CarbonoApiModelLoader : Java.Lang.Object, IModelLoader {
        public ModelLoaderLoadData BuildLoadData(Java.Lang.Object model, int width, int height, Options options) {
            // Return the data fetcher that will retrieve the image
            return new ModelLoaderLoadData(new ObjectKey(model), new CarbonoApiDataFetcher(model.ToString()));
        }

        /// <summary>
        /// Any string model starting with this prefix is routed to this loader instead of the
        /// built-in string loaders.
        /// </summary>
        public bool Handles(Java.Lang.Object model) {
            // Check if the URL starts with your custom scheme
            return model.ToString().StartsWith("carbono-api:");
        }
    }
    /// <summary>
    /// This class fetches the image from the API.
    /// </summary>
    internal class CarbonoApiDataFetcher : Java.Lang.Object, IDataFetcher {
        private readonly string _fileName;

        public CarbonoApiDataFetcher(string fileName) {
            _fileName = fileName;
        }

        /// <summary>
        /// Glide expects exactly one of OnDataReady or OnLoadFailed per LoadData call; both paths
        /// below report back through the callback.
        /// </summary>
        public async void LoadData(Priority priority, IDataFetcherDataCallback callback) {
            try {
                // Convert your API response to a ByteBuffer
                var result = await RemoteService.DownloadFile(_fileName.Replace($"carbono-api://", ""));
                var buffer = ByteBuffer.Wrap(result);
                callback.OnDataReady(buffer);
            } catch (Java.Lang.Exception e) {
                callback.OnLoadFailed(e);
            }
            catch (Exception e) {
                // Managed exceptions are wrapped because the callback takes a Java exception; only
                // the message is carried over.
                callback.OnLoadFailed(new Java.Lang.Exception(e.Message));
            }
        }

        public void Cleanup() {
        }

        public void Cancel() {
        }

        public Class DataClass {
            get { return Class.FromType(typeof(ByteBuffer)); }
        }

        /// <summary>
        /// Remote tells Glide the bytes came over the network, which affects how the result is
        /// cached.
        /// </summary>
        public DataSource DataSource {
            get { return DataSource.Remote; }
        }
    }

/// <summary>
/// This class acts as a listener for Glide image loading operations.
/// It allows you to customize the behavior when image loading succeeds or fails.
/// </summary>

    public class GlideRequestListener : Java.Lang.Object, IRequestListener {
        private readonly System.Func<Java.Lang.Object, Java.Lang.Object, ITarget, DataSource, bool, bool> _onResourceReady;
        private readonly System.Func<GlideException, Java.Lang.Object, ITarget, bool, bool> _loadFailed;

        /// <summary>
        /// Constructor that takes two delegates to be used as callbacks for the image loading events.
        /// </summary>
        /// <param name="onReady">Callback for when the image loads successfully</param>
        /// <param name="onLoadFailed">Callback for when the image loading fails</param>


        public GlideRequestListener(
            System.Func<Java.Lang.Object, Java.Lang.Object, ITarget, DataSource, bool, bool> onReady, 
            System.Func<GlideException, Java.Lang.Object, ITarget, bool, bool> onLoadFailed) {
            _onResourceReady = onReady;
            _loadFailed = onLoadFailed;
        }

        /// <summary>
        /// Called when the resource is ready to be displayed
        /// </summary>
        /// <param name="resource">The loaded bitmap or drawable</param>
        /// <param name="model">The model that was used to load the image</param>
        /// <param name="target">The target the image is being loaded into</param>
        /// <param name="dataSource">The source of the data</param>
        /// <param name="isFirstResource">True if this is the first resource to be loaded</param>

        public bool OnResourceReady(Java.Lang.Object? resource, Java.Lang.Object? model, ITarget? target, DataSource? dataSource, bool isFirstResource) {
            // The bool returned by the delegate is passed to Glide unchanged; true means the
            // listener handled the result and Glide does not set it on the target.
            return _onResourceReady(resource, model, target, dataSource, isFirstResource);
        }


        /// <summary>
        /// Called when image loading fails
        /// </summary>
        /// <param name="exception">The exception that caused the failure</param>
        /// <param name="model">The model that was used to load the image</param>
        /// <param name="target">The target the image was being loaded into</param>
        /// <param name="isFirstResource">True if this was the first resource to be loaded</param>

        public bool OnLoadFailed(GlideException? exception, Java.Lang.Object? model, ITarget? target, bool isFirstResource) {
            // Same rule as above: returning true stops Glide from applying its own failure
            // handling to the target.
            return _loadFailed(exception, model, target, isFirstResource);
        }
    }

    public static class PackageManagerExtensions {
        public static PackageInfo GetPackageInfoCompat(this PackageManager packageManager, string packageName, int flags) {
            // API 33 and later take a PackageInfoFlags object; older versions accept only the
            // plain int cast to the enum.
            if (OperatingSystem.IsAndroidVersionAtLeast(33)) {
                return packageManager.GetPackageInfo(packageName, PackageManager.PackageInfoFlags.Of(flags));
            } else {
                return packageManager.GetPackageInfo(packageName, (PackageInfoFlags)flags);
            }
        }
    }
}
