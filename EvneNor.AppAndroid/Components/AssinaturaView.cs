/*
 * Read-only display of a signature SVGPath, drawn as an Android Path and fitted to the view.
 * OnDraw lazily builds a transformed copy of the path that is scaled uniformly to 90% of the
 * limiting dimension, inset by half a stroke on the left and centred vertically. The copy is
 * cached in _scaledPath and dropped whenever the path or the view size changes. Across saved
 * instance state, the path travels as its serialized string inside a BaseSavedState subclass.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using EvneNor.AppAndroid.Graphics;
using Java.Interop;
using static Android.Graphics.Paint;
using Math = System.Math;
using Object = Java.Lang.Object;

namespace EvneNor.AppAndroid.Components
{
    public class AssinaturaView : View
    {
        private const float STROKE_WIDTH = 4f;
        private const float HALF_STROKE_WIDTH = STROKE_WIDTH / 2f;

        private readonly Paint _paint = new Paint();

        private SVGPath _path;

        private Path _scaledPath;

        public SVGPath Path
        {
            get
            {
                return this._path;
            }
            set
            {
                _path = value;
                // Dropping the cache makes OnDraw rebuild the scaled copy for the new path.
                _scaledPath = null;

                this.Invalidate();
            }
        }

        public AssinaturaView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            _paint.AntiAlias = true;
            _paint.Color = Color.Black;
            _paint.SetStyle(Style.Stroke);
            _paint.StrokeJoin = Join.Round;
            _paint.StrokeWidth = STROKE_WIDTH;
        }

        protected override void OnRestoreInstanceState(IParcelable state)
        {
            if (state is InstanceState instanceState)
            {
                base.OnRestoreInstanceState(instanceState.SuperState);
                // Restoring goes through the setter, which also clears the cached copy.
                Path = new SVGPath(instanceState.Path);
            }
            else
            {
                base.OnRestoreInstanceState(state);
            }
        }

        protected override IParcelable OnSaveInstanceState()
        {
            var instanceState = new InstanceState(base.OnSaveInstanceState())
            {
                Path = Path?.Serialize(),
            };
            return instanceState;
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);
            // The scale depends on Width and Height, so a size change invalidates the cached copy.
            _scaledPath = null;
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (Path is not null)
            {
                if (_scaledPath is null)
                {
                    var bounds = new RectF();
                    Path.ComputeBounds(bounds, true);
                    // Example: bounds of 200x50 in a 300x150 view give min(1.5, 3) × 0.9 = 1.35
                    // and a drawn height of 67.5, which is shifted down by (150 − 67.5) / 2 =
                    // 41.25.
                    var scale = Math.Min(Width / bounds.Width(), Height / bounds.Height()) * 0.9f;
                    var resultHeight = bounds.Height() * scale;

                    Matrix scaleMatrix = new Matrix();
                    // Post operations apply in call order: first the bounds' top-left corner moves
                    // to the origin, then the path is scaled, then it is shifted right by half a
                    // stroke so the left edge is not clipped, and down to centre it.
                    scaleMatrix.PostTranslate(-bounds.Left, -bounds.Top);
                    scaleMatrix.PostScale(scale, scale);
                    scaleMatrix.PostTranslate(HALF_STROKE_WIDTH, (Height - resultHeight) / 2);

                    // Transforming a copy leaves the stored SVGPath in its original coordinates
                    // for serialization and later rescaling.
                    _scaledPath = new Path(Path);
                    _scaledPath.Transform(scaleMatrix);
                }

                canvas.DrawPath(_scaledPath, _paint);
            }
        }

        private class InstanceState : BaseSavedState
        {
            /// <summary>
            /// Android looks for a static CREATOR field when it recreates this parcelable;
            /// ExportField exposes this method's result under that name.
            /// </summary>
            [ExportField("CREATOR")]
            public static InstanceStateCreator InitializeCreator()
            {
                return new InstanceStateCreator();
            }

            public InstanceState(IParcelable superState)
                : base(superState)
            {
            }

            public InstanceState(Parcel parcel)
                : base(parcel)
            {
                // Read after the base class has read its own fields, matching the order in
                // WriteToParcel.
                this.Path = parcel.ReadString();
            }

            public string Path
            {
                get; set;
            }

            public override void WriteToParcel(Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags)
            {
                base.WriteToParcel(dest, flags);
                // Must stay after the base write so that the parcel constructor reads fields in
                // the same order.
                dest.WriteString(this.Path);
            }

            public class InstanceStateCreator : Object, IParcelableCreator
            {
                public Object CreateFromParcel(Parcel source)
                {
                    return new InstanceState(source);
                }

                public Object[] NewArray(int size)
                {
                    return new InstanceState[size];
                }
            }
        }
    }
}
