/*
 * Shows a cancelable dialog with a progress layout and a message, and returns it for the caller to
 * dismiss.
 */
using Android.Content;
using Android.Widget;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace EvneNor.AppAndroid.Helpers;

public static class ProgressHelper
{
    public static AlertDialog Show(Context context, string title, string message)
    {
        var dialog = new AlertDialog.Builder(context)
            .SetCancelable(true)
            .SetView(Resource.Layout.dialog_progress)
            .SetTitle(title)
            .Create();

        dialog.Show();
        // The message view is looked up only after Show, once the dialog's layout has been
        // inflated.
        dialog.FindViewById<TextView>(Resource.Id.progress_message).Text = message;

        return dialog;
    }
}
