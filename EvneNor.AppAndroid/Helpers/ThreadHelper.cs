/*
 * Threading helpers: posting an action to the main looper, and wrapping a Play services task as an
 * awaitable Task through OnCompleteListener.
 */
using System;
using Android.App;
using Android.OS;

namespace EvneNor.AppAndroid.Helpers;

public static class ThreadHelper
{
    public static void Forget(this Task task)
    {

    }

    public static void RunOnUIThread(Action action)
    {
        new Handler(Application.Context.MainLooper).Post(action);
    }

    public static Task<object> AsTask(this Android.Gms.Tasks.Task task)
    {
        task.AddOnCompleteListener(new OnCompleteListener(out var innerTask));

        return innerTask;
    }
}
