/*
 * Drives the app end to end through the launcher Device against a backend server started in this
 * process, asserting on the printed screen and on the backend's store file. The static constructor
 * points the app at its resources and a new data folder, starts a backend seeded from seed.json
 * and then starts the device. NovoBackend replaces the server and its store, PedirCodigo and Logar
 * walk the login screens, and CodigoEnviado reads the SMS code PhoneAuthJava recorded. Every class
 * in the Device collection shares this process-wide device, session and backend, so the tests run
 * one at a time.
 */
using System;
using System.IO;
using System.Linq;
using EvneNor.AppAndroid.Data;
using EvneNor.Launcher;
using Firebase.Auth;
using Xunit;

namespace EvneNor.Tests
{
	/// <summary>
	/// Turning parallelization off makes the classes of this collection run one after another and
	/// not alongside other collections, since Activity.Stack, DataContext.Current and the backend
	/// fields are shared statics.
	/// </summary>
	[CollectionDefinition ("Device", DisableParallelization = true)]
	public class DeviceCollection { }

	[Collection ("Device")]
	public class AppTests
	{
		/// <summary>
		/// Folder of the current backend store; each NovoBackend call points it at a new temporary
		/// folder, and Loja reads from there.
		/// </summary>
		static string backend;
		static Microsoft.AspNetCore.Builder.WebApplication servidor;

		/// A backend stand-in with a fresh store; unless asked for, the seed's orders come already accepted.
		internal static void NovoBackend (bool aceitePendente = false)
		{
			// Off the main looper's thread: the server's awaits must not wait for a looper nobody pumps.
			if (servidor != null)
				System.Threading.Tasks.Task.Run (() => servidor.StopAsync ()).Wait ();
			backend = Directory.CreateTempSubdirectory ("evnenor-backend").FullName;
			var semente = File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "seed.json"));
			// The plain text Replace only matches the seed's exact spacing, turning "Situacao":
			// "Aguardando" into "Execucao" unless aceitePendente keeps pending orders; a seed
			// written with other spacing would leave them pending.
			File.WriteAllText (Path.Combine (backend, "loja.json"), aceitePendente ? semente : semente.Replace ("\"Situacao\": \"Aguardando\"", "\"Situacao\": \"Execucao\""));
			// Started on a pool thread and waited for with Result, for the same reason as the stop
			// above.
			servidor = System.Threading.Tasks.Task.Run (() => EvneNor.Backend.Servidor.Iniciar ("https://127.0.0.1:5113", backend)).Result;
		}

		static AppTests ()
		{
			// Five levels up from the build output folder (framework, configuration, bin, the test
			// project, tests) is the root that holds EvneNor.AppAndroid.
			var raiz = Path.GetFullPath (Path.Combine (AppContext.BaseDirectory, "../../../../.."));
			Environment.SetEnvironmentVariable ("EVNENOR_RES", Path.Combine (raiz, "EvneNor.AppAndroid", "Resources"));
			// Each test process gets its own empty temporary folder here, so nothing from an
			// earlier run is read back.
			Environment.SetEnvironmentVariable ("EVNENOR_DATA", Directory.CreateTempSubdirectory ("evnenor").FullName);
			NovoBackend ();
			Device.Start ();
		}

		/// Starts the app logged out and types CPF and phone on the first login screen.
		static string PedirCodigo (string cpf = "123.456.789-09", string telefone = "11988887777")
		{
			// With no token the launcher activity shows the first login screen, as
			// StartShowsTheLoginScreenWithoutASession checks.
			DataContext.Current.Token = null;
			Device.Start ();
			Device.Run ("type _cpf_edit_text " + cpf);
			Device.Run ("type _telefone_edit_text " + telefone);
			return Device.Run ("tap Entrar");
		}

		/// Logs in as the seeded employee (when logged out) and lands on the main screen with permissions granted.
		internal static string Logar (bool aceitePendente = false)
		{
			NovoBackend (aceitePendente);
			PedirCodigo ();
			// The phone typed as 11988887777 is looked up as +5511988887777, the form in which
			// verification was requested.
			Device.Run ("type login2_codigo " + CodigoEnviado ("+5511988887777"));
			Device.Run ("tap login2_login");
			// Restarts from the launcher on an empty back stack now that a token is held; the
			// following allow answers the pending permission request, and the two-second wait lets
			// the main screen settle before its text is returned.
			Device.Start ();
			Device.Run ("allow");
			return Device.Run ("wait 2");
		}

		/// The backend stand-in's store as it stands on disk.
		internal static Newtonsoft.Json.Linq.JObject Loja () => Newtonsoft.Json.Linq.JObject.Parse (File.ReadAllText (Path.Combine (backend, "loja.json")));

		/// <summary>
		/// Takes the last matching entry, because Verificacoes keeps every code sent during the
		/// process and the same phone asks again in later tests; with no match it throws.
		/// </summary>
		static string CodigoEnviado (string telefone) => PhoneAuthJava.Verificacoes.Values.Last (v => v.Telefone == telefone).Codigo;

		[Fact]
		public void StartShowsTheLoginScreenWithoutASession ()
		{
			DataContext.Current.Token = null;
			Device.Start ();

			var tela = Device.Screen ();
			Assert.Contains ("(Login1Activity)", tela);
			Assert.Contains ("#_login_button Button \"Entrar\"", tela);
		}

		[Fact]
		public void LoginWithTheSmsCodeOpensTheMainScreenWithTheEmployeeName ()
		{
			Assert.Contains ("(Login2Activity)", PedirCodigo ());
			Device.Run ("type login2_codigo " + CodigoEnviado ("+5511988887777"));
			Device.Run ("tap login2_login");

			var main = Android.App.Activity.Stack.OfType<EvneNor.AppAndroid.Activities.MainActivity> ().Single ();
			Assert.Equal ("Maria Souza", main.FindViewById<Android.Widget.TextView> (EvneNor.AppAndroid.Resource.Id.nomeTextView).Text);
			Assert.NotNull (DataContext.Current.Token);
		}

		[Fact]
		public void LoginRefusesEmptyFieldsAWrongCodeAndAnUnknownEmployee ()
		{
			DataContext.Current.Token = null;
			Device.Start ();
			Assert.Contains ("#_cpf_layout TextInputLayout error: Campo obrigatório", Device.Run ("tap Entrar"));

			PedirCodigo ();
			// The stub's codes run from 100000 to 999999, so 000000 can never match.
			Device.Run ("type login2_codigo 000000");
			Assert.Contains ("Código inválido", Device.Run ("tap login2_login"));

			// An unknown CPF still gets a code sent; the refusal appears only on the second
			// screen, after a valid code.
			PedirCodigo (cpf: "111.111.111-11");
			Device.Run ("type login2_codigo " + CodigoEnviado ("+5511988887777"));
			Assert.Contains ("CPF ou telefone não cadastrado", Device.Run ("tap login2_login"));
		}
	
		[Fact]
		public void ClockInTracksLocationsUntilClockOut ()
		{
			Logar ();
			Device.Run ("location -23.55 -46.63");
			// The permission request that follows accepting is denied first, which leaves the
			// start button in place, and then allowed, which turns tracking on.
			foreach (var resposta in new [] { "deny", "allow" }) {
				Device.Run ("tap Começar a trabalhar");
				Device.Run ("press Sim");
				Device.Run ("press Aceitar");
				var depois = Device.Run (resposta);
				Assert.Contains (resposta == "deny" ? "\"Começar a trabalhar\"" : "Rastreio ativo", depois);
			}
			Device.Run ("location -23.56 -46.64");
			Device.Run ("wait 1");
			Device.Run ("location -23.57 -46.65");
			Device.Run ("tap Parar de trabalhar");
			var tela = Device.Run ("press Sim");
			Device.Run ("wait 2");

			Assert.Contains ("#iniciarServicoButton Button \"Começar a trabalhar\"", tela);
			Assert.DoesNotContain ("Rastreio ativo", tela);
			var funcionario = Loja () ["Funcionarios"] [0];
			// A finished period has a Termino object with values, and its start carries the first
			// fix, -23.55.
			Assert.Contains (funcionario ["PeriodosPonto"], p => p ["Termino"].HasValues && (double) p ["Inicio"] ["Latitude"] == -23.55);
			Assert.Contains (funcionario ["Localizacoes"], l => (double) l ["Latitude"] == -23.57);
		}

		[Fact]
		public void MainScreenLinksOpenTheirPageAndSairLogsOut ()
		{
			Logar ();
			var pagina = Device.Run ("tap Manual do entregador");
			Assert.Contains ("(WebViewActivity)", pagina);
			Assert.Contains ("#webView WebView https://example.com/manual", pagina);
			Device.Run ("back");

			// Sair in the options menu clears the token and returns to the first login screen.
			Assert.Contains ("(Login1Activity)", Device.Run ("menu Sair"));
			Assert.Null (DataContext.Current.Token);
		}
	}
}
