/*
 * Opens the rear camera, shows a live preview and scans each analysis frame for a barcode with
 * ZXing, returning the first decoded text to the caller. OnCreate asks for the camera provider
 * asynchronously, and when it is ready BindPreview binds a preview and an image analysis use case
 * to this activity's lifecycle. Frames go to BarcodeScannerFrameAnalyzer on a single background
 * thread. It wraps the first image plane in ByteBufferYUVLuminanceSource so ZXing reads luminance
 * straight from the camera buffer. On the first successful decode the activity sets an Ok result
 * with the text under the "text" extra and finishes.
 */
using System;
using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.Camera.Core;
using Android.Content;
using AndroidX.Camera.View;
using Google.Common.Util.Concurrent;
using Java.Util.Concurrent;
using AndroidX.Camera.Lifecycle;
using Android.Util;
using ZXing.Android;
using ZXing;
using Java.Nio;
using EvneNor.AppAndroid.Helpers;

namespace EvneNor.AppAndroid.Activities
{
    [Activity(Label = "EvneNor", MainLauncher = false)]
    public class BarcodeScannerActivity : BaseActivity
    {
        /// <summary>
        /// Filled from the inflated layout when SetContentView runs the FindView lookup in
        /// BaseActivity, so it is null until then.
        /// </summary>
        [FindView(Resource.Id.previewView)]
        private readonly PreviewView _previewView;

        /// <summary>
        /// Resolves asynchronously to the ProcessCameraProvider; its listener drives the camera
        /// setup.
        /// </summary>
        private IListenableFuture _cameraProviderFuture;
        /// <summary>
        /// One worker thread, so frames are analysed one at a time and never concurrently.
        /// </summary>
        private IExecutorService _cameraExecutor;
        private ImageAnalysis _imageAnalysis;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            RequestWindowFeature(Android.Views.WindowFeatures.ActionBar);

            SetContentView(Resource.Layout.barcode_scanner);
            // Callers may pass a custom title in the "titulo" extra; otherwise a default title is
            // used.
            Title = Intent.GetStringExtra("titulo") ?? "Ler código barras";

            _cameraProviderFuture = ProcessCameraProvider.GetInstance(this);
            // The listener runs through the main-thread executor, so BindPreview and any error
            // dialog run on the UI thread.
            _cameraProviderFuture.AddListener(new Java.Lang.Runnable(delegate
            {
                try
                {
                    // Get does not block here because the listener only fires once the future has
                    // completed; a failure to obtain the provider surfaces as an exception.
                    var cameraProvider = _cameraProviderFuture.Get() as ProcessCameraProvider;
                    BindPreview(cameraProvider);
                }
                catch (Exception ex)
                {
                    new AndroidX.AppCompat.App.AlertDialog.Builder(this)
                        .SetTitle("Erro ao iniciar câmera")
                        .SetMessage(ex.Message)
                        .SetPositiveButton("Ok", (_, _) => { })
                        .Show();
                }
            }), AndroidX.Core.Content.ContextCompat.GetMainExecutor(this));

            // BindPreview hands this executor to the analyzer, so it must exist before the
            // provider listener runs.
            _cameraExecutor = Executors.NewSingleThreadExecutor();
        }

        public void BindPreview(ProcessCameraProvider cameraProvider)
        {
            // Clears any use cases bound earlier, so binding again cannot fail because of
            // conflicting use cases.
            cameraProvider.UnbindAll();

            var preview = new Preview.Builder().Build();
            preview.SetSurfaceProvider(_previewView.SurfaceProvider);

            // With keep-only-latest, frames that arrive while a previous one is still being
            // decoded are dropped, and only the newest waits.
            _imageAnalysis = new ImageAnalysis.Builder()
                .SetDefaultResolution(new Size(1280, 720))
                .SetBackpressureStrategy(ImageAnalysis.StrategyKeepOnlyLatest)
                .Build();

            // The callback runs on the analysis thread; Finish ends the activity, and the
            // lifecycle binding then stops the camera.
            _imageAnalysis.SetAnalyzer(_cameraExecutor, new BarcodeScannerFrameAnalyzer(result =>
            {
                var intent = new Intent();
                intent.PutExtra("text", result.Text);

                SetResult(Android.App.Result.Ok, intent);
                Finish();
            }));

            var cameraSelector = new CameraSelector.Builder()
                .RequireLensFacing(CameraSelector.LensFacingBack)
                .Build();

            // Binding to this activity's lifecycle makes CameraX start and stop the camera with
            // the activity.
            cameraProvider.BindToLifecycle(this, cameraSelector, preview, _imageAnalysis);
        }

        private class BarcodeScannerFrameAnalyzer : Java.Lang.Object, ImageAnalysis.IAnalyzer
        {
            private readonly BarcodeReader _reader;
            private readonly Action<ZXing.Result> _callback;

            public Size DefaultTargetResolution { get; }

            public int TargetCoordinateSystem { get; }

            public BarcodeScannerFrameAnalyzer(Action<ZXing.Result> callback)
            {
                // AutoRotate lets the reader also try rotated versions of the frame, so barcodes
                // held sideways can still decode.
                _reader = new BarcodeReader
                {
                    AutoRotate = true,
                };

                _callback = callback;
            }

            public void Analyze(IImageProxy imageProxy)
            {
                try
                {
                    // Plane 0 of a YUV frame holds luminance, which is all ZXing needs; the crop
                    // spans the whole frame.
                    var luminanceSource = new ByteBufferYUVLuminanceSource(
                        imageProxy.GetPlanes()[0].Buffer,
                        imageProxy.Width,
                        imageProxy.Height,
                        0,
                        0,
                        imageProxy.Width,
                        imageProxy.Height);

                    var result = _reader.Decode(luminanceSource);

                    if (result != null)
                        _callback(result);
                }
                finally
                {
                    // The proxy is closed even when decoding throws, because CameraX delivers no
                    // further frames until each image is closed.
                    imageProxy.Close();
                }
            }
        }

        /// <summary>
        /// Reads luminance bytes directly from a ByteBuffer, with an optional crop given by _left,
        /// _top, Width and Height inside a buffer that is _dataWidth by _dataHeight.
        /// </summary>
        public sealed class ByteBufferYUVLuminanceSource : BaseLuminanceSource
        {
            private readonly ByteBuffer _yuv;
            private readonly int _dataWidth;
            private readonly int _dataHeight;
            private readonly int _left;
            private readonly int _top;

            public ByteBufferYUVLuminanceSource(ByteBuffer yuv, int dataWidth, int dataHeight, int left, int top, int width, int height) : base(width, height)
            {
                if (left < 0)
                {
                    throw new ArgumentException("Negative value", "left");
                }
                if (top < 0)
                {
                    throw new ArgumentException("Negative value", "top");
                }
                if (width < 0)
                {
                    throw new ArgumentException("Negative value", "width");
                }
                if (height < 0)
                {
                    throw new ArgumentException("Negative value", "height");
                }
                // Example: a crop with left 100 and width 1200 in a 1280-wide frame is rejected,
                // because 1300 exceeds 1280.
                if (left + width > dataWidth || top + height > dataHeight)
                {
                    throw new ArgumentException("Crop rectangle does not fit within image data.");
                }
                _yuv = yuv;
                _dataWidth = dataWidth;
                _dataHeight = dataHeight;
                _left = left;
                _top = top;
            }

            public override byte[] getRow(int y, byte[] row)
            {
                if (y < 0 || y >= Height)
                {
                    throw new ArgumentException("Requested row is outside the image: " + y, "y");
                }
                int width = Width;
                if (row == null || row.Length < width)
                {
                    row = new byte[width];
                }
                // Rows are _dataWidth bytes apart. Example: dataWidth 1280, top 10, left 100, y 2
                // gives (12 * 1280) + 100 = 15460.
                int position = (y + _top) * _dataWidth + _left;
                _yuv.Position(position);
                _yuv.Get(row, 0, width);
                return row;
            }

            /// <summary>
            /// When the crop spans full rows, the rows are contiguous and one bulk read is enough.
            /// Otherwise each row is copied separately, advancing by _dataWidth. Example: top 10,
            /// left 100, dataWidth 1280 starts at 12900, and the next row starts at 14180.
            /// </summary>
            public override byte[] Matrix { get
            {
                int width = this.Width;
                int height = this.Height;
                int size = width * height;
                byte[] matrix = new byte[size];
                int offset = this._top * this._dataWidth + this._left;
                if (width == this._dataWidth)
                {
                    this._yuv.Position(offset);
                    this._yuv.Get(matrix, 0, size);
                    return matrix;
                }
                for (int i = 0; i < height; i++)
                {
                    int outputOffset = i * width;
                    this._yuv.Position(offset);
                    this._yuv.Get(matrix, outputOffset, width);
                    offset += this._dataWidth;
                }
                return matrix;
            } }

            public override bool CropSupported
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Crop offsets are relative to the current crop, so they are added to _left and _top.
            /// Example: an existing left of 100 with a crop left of 20 reads from column 120 of the
            /// buffer.
            /// </summary>
            public override LuminanceSource crop(int left, int top, int width, int height)
            {
                return new ByteBufferYUVLuminanceSource(this._yuv, this._dataWidth, this._dataHeight, this._left + left, this._top + top, width, height);
            }

            /// <summary>
            /// Wraps a plain luminance array that the base class has produced in a planar source
            /// covering the whole array, with no horizontal mirroring.
            /// </summary>
            protected override LuminanceSource CreateLuminanceSource(byte[] newLuminances, int width, int height)
            {
                return new PlanarYUVLuminanceSource(newLuminances, width, height, 0, 0, width, height, false);
            }
        }
    }
}
