/*
 * Drives the app through text commands to Device.Run and checks its output for push behaviour:
 * tapping an order notification and its back stack, token upload, and silence after logout.
 */
using EvneNor.AppAndroid.Data;
using EvneNor.Launcher;
using Xunit;

namespace EvneNor.Tests
{
	/// <summary>
	/// xUnit does not run tests in the same collection in parallel, so these tests do not share the
	/// device at the same time.
	/// </summary>
	[Collection ("Device")]
	public class PushTests
	{
		const string MensagemOrdem = "push OrdemServicoGlobalId=os-1002 NumeroOrdemServico=1002 Novo=True";

		[Fact]
		public void APushForAnOrderNotifiesAndTheTapOpensTheOrder ()
		{
			AppTests.Logar ();
			Device.Run ("tap Ordens de serviço");
			Device.Run ("row listView 1");
			Assert.Contains ("[notification] EvneNor Biker — Ordem de serviço alocada 1002", Device.Run (MensagemOrdem));

			Assert.Contains ("OS 1002 (OrdemServicoActivity)", Device.Run ("notification Ordem de serviço alocada 1002"));
			Assert.Contains ("(MainActivity)", Device.Run ("back"));
			// A second back must not land on PackActivity.
			Assert.DoesNotContain ("(PackActivity)", Device.Run ("back"));
		}

		[Fact]
		public void ANewPushTokenReachesTheBackendAndMessagesWhileLoggedOutDoNothing ()
		{
			AppTests.Logar ();
			Device.Run ("token token-do-aparelho");
			// Waits so the token can reach the backend before the store is read.
			Device.Run ("wait 2");
			Assert.Equal ("token-do-aparelho", (string) AppTests.Loja () ["Funcionarios"] [0] ["TokenGCM"]);

			Device.Run ("menu Sair");
			Assert.DoesNotContain ("[notification] EvneNor Biker — Ordem de serviço alocada 1002", Device.Run (MensagemOrdem));
		}
	}
}
