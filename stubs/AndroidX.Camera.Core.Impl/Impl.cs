// Stand-in for the rest of the AndroidX.Camera.Core.Impl binding that AndroidX.Camera.Core.Impl/'s invokers implement and call
// (compiled into its assembly): the interfaces and the plain classes their signatures name.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace AndroidX.Camera.Core.Impl
{
	[Register ("androidx/camera/core/impl/Config", DoNotGenerateAcw = true)]
	public interface IConfig : IJavaObject { }

	[Register ("androidx/camera/core/impl/CameraCaptureResult", DoNotGenerateAcw = true)]
	public interface ICameraCaptureResult : IJavaObject { }

	/// <summary>
	/// The library class is built from a Reason and exposes getReason; this stub keeps only the JNI
	/// constructor.
	/// </summary>
	[Register ("androidx/camera/core/impl/CameraCaptureFailure")]
	public class CameraCaptureFailure : Java.Lang.Object
	{
		protected CameraCaptureFailure (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	/// <summary>
	/// This stub declares no members, while the library class provides the Surface, its size and
	/// its image format, and has a static create.
	/// </summary>
	[Register ("androidx/camera/core/impl/OutputSurface")]
	public abstract class OutputSurface : Java.Lang.Object
	{
		protected OutputSurface (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("androidx/camera/core/impl/SessionConfig")]
	public sealed class SessionConfig : Java.Lang.Object
	{
		internal SessionConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	[Register ("androidx/camera/core/impl/RequestProcessor$Request", DoNotGenerateAcw = true)]
	public interface IRequestProcessorRequest : IJavaObject
	{
		IConfig Parameters { get; }
		IList<Java.Lang.Integer> TargetOutputConfigIds { get; }
		int TemplateId { get; }
	}

	[Register ("androidx/camera/core/impl/RequestProcessor$Callback", DoNotGenerateAcw = true)]
	public interface IRequestProcessorCallback : IJavaObject
	{
		void OnCaptureBufferLost (IRequestProcessorRequest request, long frameNumber, int dropped);
		void OnCaptureCompleted (IRequestProcessorRequest request, ICameraCaptureResult result);
		void OnCaptureFailed (IRequestProcessorRequest request, CameraCaptureFailure failure);
		void OnCaptureProgressed (IRequestProcessorRequest request, ICameraCaptureResult partialResult);
		void OnCaptureSequenceAborted (int sequenceId);
		void OnCaptureSequenceCompleted (int sequenceId, long frameNumber);
		void OnCaptureStarted (IRequestProcessorRequest request, long frameNumber, long timestamp);
	}

	[Register ("androidx/camera/core/impl/RequestProcessor", DoNotGenerateAcw = true)]
	public interface IRequestProcessor : IJavaObject
	{
		void AbortCaptures ();
		int SetRepeating (IRequestProcessorRequest request, IRequestProcessorCallback listener);
		void StopRepeating ();
		int Submit (IRequestProcessorRequest request, IRequestProcessorCallback callback);
		int Submit (IList<IRequestProcessorRequest> requestList, IRequestProcessorCallback callback);
	}

	[Register ("androidx/camera/core/impl/SessionProcessor$CaptureCallback", DoNotGenerateAcw = true)]
	public interface ISessionProcessorCaptureCallback : IJavaObject
	{
		void OnCaptureCompleted (long timestamp, int captureSequenceId, IDictionary<Android.Hardware.Camera2.CaptureResult.Key, Java.Lang.Object> captureResultMap);
		void OnCaptureFailed (int captureSequenceId);
		void OnCaptureProcessStarted (int captureSequenceId);
		void OnCaptureSequenceAborted (int captureSequenceId);
		void OnCaptureSequenceCompleted (int captureSequenceId);
		void OnCaptureStarted (int captureSequenceId, long timestamp);
	}

	[Register ("androidx/camera/core/impl/SessionProcessor", DoNotGenerateAcw = true)]
	public interface ISessionProcessor : IJavaObject
	{
		void AbortCapture (int captureSequenceId);
		void DeInitSession ();
		SessionConfig InitSession (AndroidX.Camera.Core.ICameraInfo cameraInfo, OutputSurface previewSurfaceConfig, OutputSurface imageCaptureSurfaceConfig, OutputSurface imageAnalysisSurfaceConfig);
		void OnCaptureSessionEnd ();
		void OnCaptureSessionStart (IRequestProcessor requestProcessor);
		void SetParameters (IConfig config);
		int StartCapture (ISessionProcessorCaptureCallback callback);
		int StartRepeating (ISessionProcessorCaptureCallback callback);
		void StopRepeating ();
	}
}
