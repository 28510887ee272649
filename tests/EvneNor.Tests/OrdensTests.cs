/*
 * Checks the orders screens: the pack list, the map's buttons and items, and adding an order by
 * scanning a barcode, including a scan that joins a sync queued behind one already running.
 * FotoCodigoBarras renders text as a Code 128 barcode PNG, which the camera command feeds to the
 * app.
 */
using System;
using System.IO;
using System.Linq;
using EvneNor.AppAndroid.Data;
using EvneNor.Launcher;
using SkiaSharp;
using Xunit;

namespace EvneNor.Tests
{
	[Collection ("Device")]
	public class OrdensTests
	{
		/// A photo of a Code 128 barcode, as the camera would see it.
		internal static string FotoCodigoBarras (string texto)
		{
			// ZXing renders a 400 by 160 image with a 20 pixel margin as raw 32-bit BGRA pixels,
			// matching the bitmap's Bgra8888 format below.
			var pixels = new ZXing.BarcodeWriterPixelData { Format = ZXing.BarcodeFormat.CODE_128, Options = new ZXing.Common.EncodingOptions { Width = 400, Height = 160, Margin = 20 } }.Write (texto);
			using var bitmap = new SKBitmap (new SKImageInfo (pixels.Width, pixels.Height, SKColorType.Bgra8888));
			// The bytes are copied straight into the bitmap's buffer, four per pixel, so both must
			// share width and height.
			System.Runtime.InteropServices.Marshal.Copy (pixels.Pixels, 0, bitmap.GetPixels (), pixels.Pixels.Length);
			// The file is named after the text, so the same text overwrites the same PNG in the
			// temp folder.
			var arquivo = Path.Combine (Path.GetTempPath (), texto + ".png");
			using (var saida = File.Create (arquivo))
				bitmap.Encode (saida, SKEncodedImageFormat.Png, 100);
			return arquivo;
		}

		[Fact]
		public void OrdersScreenListsMapsAndAddsAnOrderByBarcode ()
		{
			AppTests.Logar ();
			Assert.Contains ("\"24/12/2026 - Pack Centro\"", Device.Run ("tap Ordens de serviço"));

			Assert.Contains ("Button \"OS 1002 - Entrega 1\"", Device.Run ("tap Mapa"));
			DataContext.Current.OrdensServico.Single (o => o.Numero == 1002).Etapas [0].NumeroDeposito = 9;
			var itens = Device.Run ("tap OS 1002 - Entrega 1");
			Assert.Contains ("(ItensMapaActivity)", itens);
			Assert.Contains ("\"OS 1002 - Farmácia Sol\"", itens);
			// A null latitude plus NotifyChanges takes the order's button off the map, which shows
			// once the map is back on screen.
			DataContext.Current.OrdensServico.Single (o => o.Numero == 1002).Etapas [0].Local.Latitude = null;
			DataContext.Current.NotifyChanges ();
			Assert.DoesNotContain ("OS 1002 - Entrega 1", Device.Run ("back"));

			Assert.Contains ("(BarcodeScannerActivity)", Device.Run ("menu Adicionar"));
			Device.Run ("camera " + FotoCodigoBarras ("2001"));
			Device.Run ("wait 2");
			Assert.Contains (DataContext.Current.OrdensServico, o => o.Numero == 2001);

			Device.Run ("menu Adicionar");
			Device.Run ("camera " + FotoCodigoBarras ("9999"));
			Assert.Contains ("Código de barras 9999 não encontrado", Device.Run ("wait 2"));
		}

		[Fact]
		public void ABarcodeThatJoinsAQueuedSyncIsSent ()
		{
			AppTests.Logar ();
			// A sync in flight holds the semaphore while a plain sync and then a scan queue up behind it.
			var emAndamento = (System.Threading.SemaphoreSlim) typeof (DataContext).GetField ("_sincronizarSemaphore", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue (DataContext.Current);
			emAndamento.Wait ();
			DataContext.Current.Sincronizar (false);
			var leitura = DataContext.Current.Sincronizar (false, 0, "2001");
			// The pause gives both calls time to reach the semaphore before it is released.
			System.Threading.Thread.Sleep (200);
			emAndamento.Release ();

			// Waits up to ten seconds for the scan's sync; the test then checks that the order
			// arrived rather than the wait's result.
			leitura.Wait (10000);
			Assert.Contains (DataContext.Current.OrdensServico, o => o.Numero == 2001);
		}
	}
}
