using System;
using System.IO;
using System.Linq;
using EvneNor.AppAndroid.Data;
using EvneNor.Launcher;
using Firebase.Auth;
using Xunit;

namespace EvneNor.Tests
{
	[CollectionDefinition ("Device", DisableParallelization = true)]
	public class DeviceCollection { }

	[Collection ("Device")]
	public class AppTests
	{
		static AppTests ()
		{
			var raiz = Path.GetFullPath (Path.Combine (AppContext.BaseDirectory, "../../../../.."));
			Environment.SetEnvironmentVariable ("EVNENOR_RES", Path.Combine (raiz, "004_EvneNorAppAndroid", "Resources"));
			Environment.SetEnvironmentVariable ("EVNENOR_DATA", Directory.CreateTempSubdirectory ("evnenor").FullName);
			EvneNor.Backend.Servidor.Iniciar ("https://127.0.0.1:5113", Directory.CreateTempSubdirectory ("evnenor-backend").FullName);
			Device.Start ();
		}

		/// Starts the app logged out and types CPF and phone on the first login screen.
		static string PedirCodigo (string cpf = "123.456.789-09", string telefone = "11988887777")
		{
			DataContext.Current.Token = null;
			Device.Start ();
			Device.Run ("type _cpf_edit_text " + cpf);
			Device.Run ("type _telefone_edit_text " + telefone);
			return Device.Run ("tap Entrar");
		}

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
			var tela = Device.Run ("tap login2_login");

			Assert.Contains ("(MainActivity)", tela);
			Assert.Contains ("#nomeTextView TextView \"Maria Souza\"", tela);
			Assert.NotNull (DataContext.Current.Token);
		}

		[Fact]
		public void LoginRefusesEmptyFieldsAWrongCodeAndAnUnknownEmployee ()
		{
			DataContext.Current.Token = null;
			Device.Start ();
			Assert.Contains ("#_cpf_layout TextInputLayout error: Campo obrigatório", Device.Run ("tap Entrar"));

			PedirCodigo ();
			Device.Run ("type login2_codigo 000000");
			Assert.Contains ("Código inválido", Device.Run ("tap login2_login"));

			PedirCodigo (cpf: "111.111.111-11");
			Device.Run ("type login2_codigo " + CodigoEnviado ("+5511988887777"));
			Assert.Contains ("CPF ou telefone não cadastrado", Device.Run ("tap login2_login"));
		}
	}
}
