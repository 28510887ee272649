/*
 * Checks the binding invokers that let .NET call Java objects registered in JavaSide. A call
 * through IRequestProcessor must reach the registered method with its arguments and bring back its
 * result, and disposing each of three invokers must drop the global class reference it took.
 */
using System.Collections.Generic;
using Android.Runtime;
using AndroidX.Camera.Core.Impl;
using Java.Interop;
using Xunit;

namespace EvneNor.Tests
{
	public class CameraCoreImplTests
	{
		[Fact]
		public void RequestProcessorInvokerPassesRequestAndCallbackToTheJavaObject ()
		{
			object[] recebidos = null;
			// The handler records both arguments and answers 7, the value SetRepeating must hand
			// back.
			JavaSide.Method ("test/RequestProcessor", "setRepeating.(Landroidx/camera/core/impl/RequestProcessor$Request;Landroidx/camera/core/impl/RequestProcessor$Callback;)I",
				(self, args) => { recebidos = new [] { args [0].Object, args [1].Object }; return 7; });
			JavaSide.Method ("test/Request", "getTemplateId.()I", (self, args) => 3);
			var processor = Java.Lang.Object.GetObject<IRequestProcessor> (JavaSide.New ("test/RequestProcessor"), JniHandleOwnership.TransferLocalRef);
			var request = Java.Lang.Object.GetObject<IRequestProcessorRequest> (JavaSide.New ("test/Request"), JniHandleOwnership.TransferLocalRef);

			Assert.Equal (7, processor.SetRepeating (request, null));
			Assert.Same (request, recebidos [0]);
			// A null callback reaches the Java side as null.
			Assert.Null (recebidos [1]);
			Assert.Equal (3, request.TemplateId);
		}

		[Fact]
		public void DisposingAnInvokerReleasesTheClassReferenceItHolds ()
		{
			foreach (var invoker in new Java.Lang.Object [] {
				(Java.Lang.Object) Java.Lang.Object.GetObject<IRequestProcessorRequest> (JavaSide.New ("test/Request"), JniHandleOwnership.TransferLocalRef),
				(Java.Lang.Object) Java.Lang.Object.GetObject<ISessionProcessor> (JavaSide.New ("test/SessionProcessor"), JniHandleOwnership.TransferLocalRef),
				(Java.Lang.Object) Java.Lang.Object.GetObject<AndroidX.RecyclerView.Widget.RecyclerView.IRecyclerListener> (JavaSide.New ("test/RecyclerListener"), JniHandleOwnership.TransferLocalRef),
			}) {
				// class_ref is private, so reflection reads it; GlobalRefs counts the global
				// references on that class, 1 while the invoker lives and 0 after Dispose.
				var classe = JavaSide.State ((System.IntPtr) invoker.GetType ().GetField ("class_ref", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue (invoker));
				Assert.Equal (1, classe.GlobalRefs);
				invoker.Dispose ();
				Assert.Equal (0, classe.GlobalRefs);
			}
		}
	}
}
