/*
 * Base fragment that restores and saves state through ActivityHelper, binds views once the view
 * exists, and disposes registered objects when the fragment pauses or is destroyed. Subclasses
 * register per-resume work with DisposeOnPause and lifetime work with DisposeOnDestroy.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using EvneNor.AppAndroid.Helpers;
using System;
using System.Collections.Concurrent;

namespace EvneNor.AppAndroid.Fragments
{
    public class BaseFragment : Fragment
    {
        /// <summary>
        /// Drained on every pause, so items registered in OnResume last exactly one resume-to-pause
        /// span.
        /// </summary>
        private readonly ConcurrentQueue<IDisposable> _pauseDisposables = new();
        private readonly ConcurrentQueue<IDisposable> _destroyDisposables = new();

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (savedInstanceState != null)
                ActivityHelper.RestoreState(this, savedInstanceState);

            ActivityHelper.FindViews(this, view.FindViewById);
        }

        public override void OnSaveInstanceState(Bundle outState)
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

        public override void OnPause()
        {
            base.OnPause();

            // Dequeuing empties the queue while disposing in registration order, so the next
            // resume starts with nothing queued.
            while (_pauseDisposables.TryDequeue(out var disposable))
                disposable.Dispose();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            while (_destroyDisposables.TryDequeue(out var disposable))
                disposable.Dispose();
        }
    }
}
