/*
 * Bridges a Google Play services task to an awaitable .NET Task by completing a
 * TaskCompletionSource when the listener fires.
 */
using Android.Gms.Tasks;
using Android.Runtime;

namespace EvneNor.AppAndroid.Helpers;

public class OnCompleteListener : Java.Lang.Object, IOnCompleteListener
{
    readonly TaskCompletionSource<object> _taskCompletionSource;

    /// <summary>
    /// The Task is handed out through the out parameter, so the caller can await it once this
    /// listener is attached to a Play services task.
    /// </summary>
    public OnCompleteListener(out Task<object> task)
    {
        _taskCompletionSource = new TaskCompletionSource<object>();
        task = _taskCompletionSource.Task;
    }

    /// <summary>
    /// Completes exactly once: cancellation cancels it, failure passes the task's exception on,
    /// success its result.
    /// </summary>
    public void OnComplete(Android.Gms.Tasks.Task task)
    {
        if (task.IsCanceled)
        {
            _taskCompletionSource.SetCanceled();
        }
        else if (!task.IsSuccessful)
        {
            _taskCompletionSource.SetException(task.Exception);
        }
        else
        {
            _taskCompletionSource.SetResult(task.Result);
        }
    }
}
