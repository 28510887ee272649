/*
 * Records occurrences on an etapa through the screens. One test fills a delivery with a receiver
 * name, two barcode photos and a drawn signature while wifi is off, then checks the store before
 * and after the photos upload over wifi. The other prepares the in-memory DataContext, opens the
 * occurrence screen directly with an intent and recreates it, to check that the occurrence is
 * recorded only once.
 */
using System.IO;
using System.Linq;
using Android.Content;
using EvneNor.AppAndroid.Activities;
using EvneNor.AppAndroid.Data;
using EvneNor.Domain;
using EvneNor.Launcher;
using Xunit;

namespace EvneNor.Tests
{
	[Collection ("Device")]
	public class OcorrenciaTests
	{
		[Fact]
		public void AnOccurrenceWithPhotosAndASignatureIsSavedAndItsPhotosUploadOverWifi ()
		{
			AppTests.Logar ();
			// With wifi off the record reaches the store but its photos do not, as the empty
			// FotosRegistroOcorrencia shows below.
			Device.Run ("wifi off");
			Device.Run ("tap Ordens de serviço");
			Device.Run ("tap Mapa");
			Device.Run ("tap OS 1002 - Entrega 1");
			Device.Run ("tap Execução");
			Assert.Contains ("Entregue (RegistrarOcorrenciaActivity)", Device.Run ("item Entregue"));
			Assert.Contains ("#recebedorNomeLayout TextInputLayout error: Campo obrigatório", Device.Run ("tap Salvar"));

			Device.Run ("type recebedorNomeEditText João Lima");
			foreach (var foto in new [] { "foto1", "foto2" }) {
				Device.Run ("tap Adicionar foto");
				// Any image file serves as the camera's picture; the barcode helper just gives a
				// ready PNG.
				Device.Run ("camera " + OrdensTests.FotoCodigoBarras (foto));
			}
			Device.Run ("tap Adicionar assinatura");
			// Three points send Down, Move and Up, which the store later holds as M10,10 L100,50
			// L200,20.
			Device.Run ("draw assinatura 10,10 100,50 200,20");
			Device.Run ("tap Salvar");
			Assert.Contains ("\"Finalizada\"", Device.Run ("tap Salvar"));
			Device.Run ("wait 2");

			var registro = AppTests.Loja () ["RegistrosOcorrencia"].Single ();
			Assert.Equal ("João Lima", (string) registro ["RecebedorNome"]);
			Assert.Equal ("M10,10 L100,50 L200,20", (string) registro ["RecebedorAssinatura"]);
			Assert.Empty (AppTests.Loja () ["FotosRegistroOcorrencia"]);

			Device.Run ("wifi on");
			Device.Run ("back");
			Device.Run ("menu Sincronizar");
			Device.Run ("wait 2");
			// Both photos, matched to the record by its UUID, arrive once wifi is back and a sync
			// runs.
			Assert.Equal (2, AppTests.Loja () ["FotosRegistroOcorrencia"].Count (f => (string) f ["RegistroOcorrenciaUUID"] == (string) registro ["UUID"]));

			Device.Run ("tap Mapa");
			Device.Run ("tap OS 1002 - Entrega 1");
			Device.Run ("tap ocorrenciasTitle");
			// The split keeps the screen text between the grid and its second row, so the check
			// looks only at the first photo's row.
			var primeiraFoto = Device.Run ("row fotosGrid 0").Split ("#fotosGrid") [1].Split ("row 1") [0];
			Assert.DoesNotContain ("#download", primeiraFoto);
		}

		[Fact]
		public void AnOccurrenceWithoutFieldsIsSavedOnceThoughItsScreenIsRecreated ()
		{
			AppTests.Logar ();
			var contexto = DataContext.Current;
			// These edits change only the in-memory context before the screen opens, leaving
			// occurrence 5 with no fields and offering the Iniciada system occurrence to the
			// biker.
			contexto.Packs.Single ().OrdensServico.Single ().Tipo = TipoOrdemServico.Sequencial;
			var coletado = contexto.ObterOcorrenciaPorId (5);
			coletado.Campos.Clear ();
			coletado.NovaSituacao = SituacaoEtapa.Concluida;
			var iniciada = contexto.ObterOcorrenciaSistema (OcorrenciaSistema.Iniciada);
			iniciada.DisponivelBiker = true;
			iniciada.Situacoes.Add (SituacaoEtapa.Execucao);

			var intent = new Intent (Android.App.Application.Context, typeof (RegistrarOcorrenciaActivity)).AddFlags (ActivityFlags.NewTask);
			intent.PutExtra ("packGlobalId", "pack-1");
			intent.PutExtra ("ordemServicoGlobalId", "os-1001");
			intent.PutExtra ("etapaGlobalId", "etapa-1");
			intent.PutExtra ("novaOcorrenciaId", 5);
			Android.App.Application.Context.StartActivity (intent);
			Assert.Contains ("Iniciar próxima etapa", Device.Run ("screen"));

			// Recreate builds the screen again, and Assert.Single then shows that the second
			// creation did not record occurrence 5 a second time.
			Android.App.Activity.Current.Recreate ();
			Device.Run ("screen");
			Assert.Single (contexto.RegistrosOcorrencia, r => r.OcorrenciaId == 5);
		}
	}
}
