using System;
using System.IO;
using EvneNor.Launcher;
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
		}

		[Fact]
		public void StartShowsTheLoginScreenWithoutASession ()
		{
			Device.Start ();

			var tela = Device.Screen ();
			Assert.Contains ("(Login1Activity)", tela);
			Assert.Contains ("#_login_button Button \"Entrar\"", tela);
		}
	}
}
