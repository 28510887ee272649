/*
 * Covers executing service orders: tests log in through AppTests, accept or refuse packs and
 * orders on screen, and then read the backend's store to see each etapa's new situation. A last
 * test changes an order locally and syncs it, rebuilds a DataContext from what was saved, and
 * checks that an unknown token sends the app back to login.
 */
using System.Linq;
using EvneNor.AppAndroid.Data;
using EvneNor.Domain;
using EvneNor.Launcher;
using Xunit;

namespace EvneNor.Tests
{
	[Collection ("Device")]
	public class ExecucaoTests
	{
		/// <summary>
		/// The JSONPath $..Etapas[*] gathers etapas at any depth of the store; First throws when no
		/// etapa has that GlobalId.
		/// </summary>
		static Newtonsoft.Json.Linq.JToken EtapaNaLoja (string globalId) =>
			AppTests.Loja ().SelectTokens ("$..Etapas[*]").First (e => (string) e ["GlobalId"] == globalId);

		[Fact]
		public void APendingPackOpensByItselfAndAcceptingItStartsItsEtapas ()
		{
			// Keeping the seed's pending orders makes the pack open by itself right after login.
			var tela = AppTests.Logar (aceitePendente: true);
			Assert.Contains ("(PackActivity)", tela);

			Device.Run ("tap Aceitar");
			Device.Run ("press Sim");
			Assert.Contains ("OS 1003 (OrdemServicoActivity)", Device.Run ("wait 2"));
			Assert.Equal (SituacaoEtapa.Execucao, EtapaNaLoja ("etapa-1") ["Situacao"].ToObject<SituacaoEtapa> ());
			Assert.Equal (SituacaoEtapa.Execucao, EtapaNaLoja ("etapa-2") ["Situacao"].ToObject<SituacaoEtapa> ());

			// Refusing from the screen reached above marks etapa-4 as refused by the biker in the
			// store.
			Device.Run ("tap Recusar");
			Device.Run ("press Sim");
			Device.Run ("wait 2");
			Assert.True ((bool) EtapaNaLoja ("etapa-4") ["RecusadaPeloBiker"]);
		}

		[Fact]
		public void AcceptingAPendingOrderStartsItsEtapa ()
		{
			AppTests.Logar (aceitePendente: true);
			Device.Run ("tap Aceitar");
			Device.Run ("press Sim");
			Device.Run ("wait 2");

			Device.Run ("tap Aceitar");
			Assert.DoesNotContain ("Nova Ordem de serviço!", Device.Run ("wait 2"));
			Assert.Equal (SituacaoEtapa.Execucao, EtapaNaLoja ("etapa-4") ["Situacao"].ToObject<SituacaoEtapa> ());
		}

		[Fact]
		public void AStopShowsItsEtapas ()
		{
			AppTests.Logar ();
			Device.Run ("tap Ordens de serviço");
			// Rows count from zero, so row 1 is the second entry; each screen names its list
			// differently, listView, list_view and list.
			var pack = Device.Run ("row listView 1");
			Assert.Contains ("(PackActivity)", pack);
			Assert.Contains ("\"Comece a trabalhar para poder executar o Pack\"", pack);
			Assert.DoesNotContain ("Total do Biker", pack);

			Assert.Contains ("Parada 2 (ParadaActivity)", Device.Run ("row list_view 3"));
			Assert.Contains ("\"Avenida Paulista, 102\"", Device.Run ("row list 2"));
		}

		[Fact]
		public void SyncSendsChangesKeepsDataAcrossRestartsAndA401LeadsToLogin ()
		{
			AppTests.Logar ();
			var ordem = DataContext.Current.OrdensServico.Single (o => o.Numero == 1002);
			DataContext.Current.SetValue (ordem, o => o.InicioServico, 600);
			Device.Run ("tap Sincronizar");
			Device.Run ("wait 2");

			Assert.Equal (600, (int) AppTests.Loja ().SelectTokens ("$..OrdensServico[*]").First (o => (int) o ["Numero"] == 1002) ["InicioServico"]);
			// A new DataContext reads what the app saved, standing in for a restart.
			Assert.Contains (new DataContext ().OrdensServico, o => o.Numero == 1003 && o.Etapas [0].Situacao == SituacaoEtapa.Execucao);

			// The backend does not know this token, and the 401 it answers takes the app back to
			// login.
			DataContext.Current.Token = "sessao-desconhecida";
			Device.Run ("tap Sincronizar");
			Assert.Contains ("(Login1Activity)", Device.Run ("wait 2"));
		}
	}
}
