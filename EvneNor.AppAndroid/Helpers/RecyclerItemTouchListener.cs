/*
 * Turns raw touches on a RecyclerView into tap and long-press callbacks that carry the touched
 * item view and its adapter position. Every intercepted event is fed to a GestureDetector whose
 * listener delegates to lambdas set up in the constructor. Those lambdas find the child view under
 * the touch point. They read the OnSingleTapUp or OnLongPressItem property only when the gesture
 * happens, so the callbacks can be assigned after construction.
 */
using System;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Object = Java.Lang.Object;

namespace EvneNor.AppAndroid.Helpers;

public class RecyclerItemTouchListener : Object, RecyclerView.IOnItemTouchListener
{
    readonly GestureDetector _gestureDetector;

    public Action<View, int> OnSingleTapUp { get; set; }

    public Action<View, int> OnLongPressItem { get; set; }

    public RecyclerItemTouchListener(Context context, RecyclerView recyclerView)
    {
        _gestureDetector = new GestureDetector(context, new DelegatedSimpleOnGestureListener
        {
            SingleTapUp = e =>
            {
                var childView = recyclerView.FindChildViewUnder(e.GetX(), e.GetY());
                if (childView != null && OnSingleTapUp != null)
                {
                    // The position may be RecyclerView.NoPosition if the view is not bound to an
                    // adapter item.
                    OnSingleTapUp(childView, recyclerView.GetChildAdapterPosition(childView));
                    return true;
                }

                return false;
            },
            LongPress = e =>
            {
                var childView = recyclerView.FindChildViewUnder(e.GetX(), e.GetY());
                if (childView != null)
                {
                    OnLongPressItem?.Invoke(childView, recyclerView.GetChildAdapterPosition(childView));
                }
            }
        }
        );
    }

    public bool OnInterceptTouchEvent(RecyclerView recyclerView, MotionEvent @event)
    {
        // A handled tap returns true here, which makes the RecyclerView intercept that event
        // instead of passing it to the child.
        return _gestureDetector.OnTouchEvent(@event);
    }

    public void OnRequestDisallowInterceptTouchEvent(bool disallow)
    {
    }

    public void OnTouchEvent(RecyclerView recyclerView, MotionEvent @event)
    {
    }

    public class DelegatedSimpleOnGestureListener : GestureDetector.SimpleOnGestureListener
    {
        public Func<MotionEvent, bool> SingleTapUp { get; set; }

        public Action<MotionEvent> LongPress { get; set; }

        public override bool OnSingleTapUp(MotionEvent e)
        {
            // Without a delegate the tap counts as handled.
            if (SingleTapUp == null)
            {
                return true;
            }

            return SingleTapUp?.Invoke(e) ?? false;
        }

        public override void OnLongPress(MotionEvent e)
        {
            LongPress?.Invoke(e);
        }
    }
}
