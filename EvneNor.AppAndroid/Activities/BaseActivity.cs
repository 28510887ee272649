/*
 * Shared base for the app's activities. It initialises Xamarin.Essentials and, once per process,
 * injects the Glide module. It also colours the status bar and delegates view lookup and state
 * save and restore to ActivityHelper. Subclasses can register disposables that are drained and
 * disposed when the activity pauses or is destroyed. A helper tints menu icons with the default
 * text colour.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using EvneNor.AppAndroid.Helpers;
using Android.Views;
using System.Collections.Concurrent;
using System;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics.Drawable;
using Xamarin.Essentials;
using AndroidX.AppCompat.App;
using Bumptech.Glide.Module;
using Kdd.Glide.AppModuleInjector;

namespace EvneNor.AppAndroid.Activities
{
    public class BaseActivity : AppCompatActivity
    {
        private readonly ConcurrentQueue<IDisposable> _pauseDisposables = new ConcurrentQueue<IDisposable>();
        private readonly ConcurrentQueue<IDisposable> _destroyDisposables = new ConcurrentQueue<IDisposable>();
        /// <summary>
        /// Static, so it is shared by every activity instance, and the Glide module is injected
        /// only by the first activity created in the process.
        /// </summary>
        private static bool _initialized;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Platform.Init(this, savedInstanceState);

            if (!_initialized)
            {
                _initialized = true;
                GlideAppModuleInjector.Inject(new CarbonoGlideModule());
            }

            // Status bar colouring needs API 21. The status bar background must be drawn by the
            // window and must not be translucent, or the colour is not shown.
            if (OperatingSystem.IsAndroidVersionAtLeast(21))
            {
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Window.SetStatusBarColor(new Android.Graphics.Color(ContextCompat.GetColor(this, Resource.Color.primary_dark)));
            }

            // State is restored only when the system recreates the activity, since a fresh start
            // has no saved bundle.
            if (savedInstanceState != null)
                ActivityHelper.RestoreState(this, savedInstanceState);
        }

        public override void SetContentView(int layoutResID)
        {
            base.SetContentView(layoutResID);
            // Views exist only after the layout is inflated, so the lookup must follow
            // base.SetContentView.
            ActivityHelper.FindViews(this, FindViewById);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            ActivityHelper.SaveState(this, outState);
        }

        protected void DisposeOnPause(IDisposable disposable)
        {
            _pauseDisposables.Enqueue(disposable);
        }

        protected void DisposeOnDestroy(IDisposable disposable)
        {
            _destroyDisposables.Enqueue(disposable);
        }

        protected override void OnPause()
        {
            base.OnPause();
            // The queue is emptied, so each item is disposed once, and anything that should be
            // released on the next pause must be registered again after resuming.
            while(_pauseDisposables.TryDequeue(out var item))
                item.Dispose();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            while (_destroyDisposables.TryDequeue(out var item))
                item.Dispose();
        }

        protected void TintMenuIcons(IMenu menu)
        {
            for (int i = 0; i < menu.Size(); i++)
            {
                var item = menu.GetItem(i);
                if(item.Icon != null)
                {
                    // Mutate gives this item its own drawable state, so the tint does not spread
                    // to other uses of the same icon resource.
                    var icon = item.Icon.Mutate();
                    DrawableCompat.SetTint(icon, ContextCompat.GetColor(this, Resource.Color.text_default));
                    item.SetIcon(icon);
                }
            }
        }
    }
}
