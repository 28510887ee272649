/*
 * Touch-drawing view that records a signature into an SVGPath and paints it with a black,
 * round-joined 4-pixel stroke. A Down event starts a new subpath with MoveTo. Move and Up events
 * append a line segment for every batched historical point and then for the current point, redraw
 * the view and raise Change. Assigning Path redraws with the new path, while Clear resets the
 * current path in place.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using EvneNor.AppAndroid.Graphics;
using System;
using static Android.Graphics.Paint;

namespace EvneNor.AppAndroid.Components
{
    public class AssinaturaEditView : View
    {
        /// <summary>
        /// Raised only for Move and Up events; Down returns before reaching it.
        /// </summary>
        public event EventHandler Change;

        private static readonly float STROKE_WIDTH = 4f;

        private readonly Paint paint = new Paint();
        private readonly RectF dirtyRect = new RectF();

        private SVGPath _path;

        public SVGPath Path
        {
            get
            {
                return this._path;
            }
            set
            {
                this._path = value;
                Invalidate();
            }
        }

        public AssinaturaEditView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Gives OnDraw and the touch handler a path to work on before any caller assigns one.
            Path = new SVGPath(null);

            paint.AntiAlias = true;
            paint.Color = Color.Black;
            paint.SetStyle(Style.Stroke);
            paint.StrokeJoin = Join.Round;
            paint.StrokeWidth = STROKE_WIDTH;
        }

        public void Clear()
        {
            Path.Reset();
            // Reset bypasses the Path setter, so the redraw has to be requested here.
            Invalidate();
        }

        protected override void OnDraw(Canvas canvas)
        {
            canvas.DrawPath(this.Path, this.paint);
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            float eventX = e.GetX();
            float eventY = e.GetY();

            switch (e.Action)
            {
                case MotionEventActions.Down:
                    Path.MoveTo(eventX, eventY);
                    lastTouchX = eventX;
                    lastTouchY = eventY;
                    // Returning true on Down is what makes Android deliver the rest of the
                    // gesture's Move and Up events to this view.
                    return true;
                case MotionEventActions.Move:
                case MotionEventActions.Up:
                    ResetDirtyRect(eventX, eventY);
                    // Android batches intermediate points into one Move event. Replaying them from
                    // oldest to newest keeps fast strokes from cutting corners.
                    for (int i = 0; i < e.HistorySize; i++)
                    {
                        float historicalX = e.GetHistoricalX(i);
                        float historicalY = e.GetHistoricalY(i);
                        ExpandDirtyRect(historicalX, historicalY);
                        Path.LineTo(historicalX, historicalY);
                    }
                    Path.LineTo(eventX, eventY);
                    break;
                default:
                    return false;
            }

            Invalidate();

            // Storing the end point lets the next ResetDirtyRect start its box from the end of
            // this segment.
            lastTouchX = eventX;
            lastTouchY = eventY;

            Change?.Invoke(this, EventArgs.Empty);

            return true;
        }

        float lastTouchX;
        float lastTouchY;

        /**
         * Called when replaying history to ensure the dirty region
         * includes all points.
         */
        private void ExpandDirtyRect(float historicalX, float historicalY)
        {
            // Left never exceeds Right, so a point cannot lie on both sides and else-if is enough;
            // the same holds for Top and Bottom.
            if (historicalX < dirtyRect.Left)
            {
                dirtyRect.Left = historicalX;
            }
            else if (historicalX > dirtyRect.Right)
            {
                dirtyRect.Right = historicalX;
            }
            if (historicalY < dirtyRect.Top)
            {
                dirtyRect.Top = historicalY;
            }
            else if (historicalY > dirtyRect.Bottom)
            {
                dirtyRect.Bottom = historicalY;
            }
        }

        /// <summary>
        /// Box spanned by the previous touch and the current one. For example, (10,50) then (30,20)
        /// gives left 10, right 30, top 20 and bottom 50.
        /// </summary>
        private void ResetDirtyRect(float eventX, float eventY)
        {
            dirtyRect.Left = System.Math.Min(lastTouchX, eventX);
            dirtyRect.Right = System.Math.Max(lastTouchX, eventX);
            dirtyRect.Top = System.Math.Min(lastTouchY, eventY);
            dirtyRect.Bottom = System.Math.Max(lastTouchY, eventY);
        }
    }
}
