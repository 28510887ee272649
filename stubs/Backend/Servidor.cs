// Stand-in for the mobile backend RemoteService calls (https on 127.0.0.1:5113/mobile/, or EVNENOR_BACKEND_URL):
// Autenticar checks the Firebase stand-in's ID token and the employee, Sincronizar applies what the app sends and
// answers from the store, photos are uploaded and downloaded. Certificate: a self-signed one made at start.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using EvneNor.Mobile.Contract.TransferObjects;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace EvneNor.Backend
{
	public static class Servidor
	{
		public static async Task Main ()
		{
			var app = Iniciar (Environment.GetEnvironmentVariable ("EVNENOR_BACKEND_URL") ?? "https://127.0.0.1:5113",
				Environment.GetEnvironmentVariable ("EVNENOR_BACKEND_DATA") ?? "backend-data");
			Console.WriteLine ("Backend em " + string.Join (", ", app.Urls));
			await app.WaitForShutdownAsync ();
		}

		public static WebApplication Iniciar (string url, string pasta)
		{
			var loja = Loja.Abrir (pasta, Path.Combine (AppContext.BaseDirectory, "seed.json"));
			var builder = WebApplication.CreateSlimBuilder ();
			builder.Logging.ClearProviders ();
			var uri = new Uri (url);
			builder.WebHost.ConfigureKestrel (k => k.Listen (System.Net.IPAddress.Parse (uri.Host), uri.Port, o => o.UseHttps (Certificado ())));
			var app = builder.Build ();

			app.MapPost ("/mobile/Autenticar", async (HttpContext http) => {
				var req = await Ler<AutenticarRequest> (http);
				lock (loja) {
					var telefone = Firebase.Auth.IdToken.Verificar (req.TokenFirebase);
					var f = loja.Funcionarios.FirstOrDefault (x => x.Cpf == Digitos (req.Cpf) && x.Telefone == req.Telefone);
					if (f == null || telefone != req.Telefone)
						return Erro ("CPF ou telefone não cadastrado");
					var token = Convert.ToHexString (RandomNumberGenerator.GetBytes (32));
					loja.Sessoes [token] = f.Cpf;
					f.TokenGCM = req.TokenGCM ?? f.TokenGCM;
					loja.Salvar ();
					return Json (new AutenticarResponse { Token = token, DadosFuncionario = f.Dados });
				}
			});

			app.MapPost ("/mobile/Sincronizar", async (HttpContext http) => {
				var req = await Ler<SincronizarRequest> (http);
				lock (loja) {
					var f = loja.PorToken (http.Request.Headers.Authorization);
					return f == null ? Results.StatusCode (401) : Sincronizar (loja, f, req);
				}
			});

			app.MapPut ("/mobile/registro-ocorrencia/{registro:guid}/fotos/{foto:guid}", async (HttpContext http, Guid registro, Guid foto) => {
				if (loja.PorToken (http.Request.Headers.Authorization) == null)
					return Results.StatusCode (401);
				var form = await http.Request.ReadFormAsync ();
				using (var destino = File.Create (loja.ArquivoFoto (foto)))
					await form.Files ["file"].CopyToAsync (destino);
				lock (loja) {
					var f = new FotoRegistroOcorrencia { UUID = foto, RegistroOcorrenciaUUID = registro };
					loja.FotosRegistroOcorrencia.RemoveAll (x => x.UUID == foto);
					loja.FotosRegistroOcorrencia.Add (f);
					loja.Salvar ();
					return Json (f);
				}
			});

			app.MapGet ("/mobile/registro-ocorrencia/{registro:guid}/fotos/{foto:guid}/file", (HttpContext http, Guid registro, Guid foto) =>
				loja.PorToken (http.Request.Headers.Authorization) == null ? Results.StatusCode (401)
				: File.Exists (loja.ArquivoFoto (foto)) ? Results.File (File.ReadAllBytes (loja.ArquivoFoto (foto)), "image/jpeg") : Results.NotFound ());

			app.StartAsync ().Wait ();
			return app;
		}

		static IResult Sincronizar (Loja loja, Funcionario f, SincronizarRequest req)
		{
			var entidades = Loja.Entidades (f).ToList ();
			foreach (var change in req.Changes ?? new ()) {
				var entidade = entidades.FirstOrDefault (e => e.GlobalId == change.GlobalId);
				var propriedade = entidade?.GetType ().GetProperty (change.Property);
				propriedade?.SetValue (entidade, JsonConvert.DeserializeObject (change.Value, propriedade.PropertyType));
			}
			f.Localizacoes.AddRange (req.Localizacoes ?? new ());
			foreach (var periodo in req.PeriodosPonto ?? new ()) {
				periodo.EnvioPendente = false;
				f.PeriodosPonto.RemoveAll (p => p.UniqueId == periodo.UniqueId);
				f.PeriodosPonto.Add (periodo);
			}
			foreach (var registro in req.RegistrosOcorrencia ?? new ()) {
				registro.EnvioPendente = false;
				loja.RegistrosOcorrencia.RemoveAll (r => r.UUID == registro.UUID);
				loja.RegistrosOcorrencia.Add (registro);
				var nova = loja.OcorrenciasExecucao.FirstOrDefault (o => o.Id == registro.OcorrenciaId)?.NovaSituacao;
				if (nova != null && entidades.OfType<Etapa> ().FirstOrDefault (e => e.GlobalId == registro.ExecucaoGlobalId) is Etapa etapa)
					etapa.Situacao = nova.Value;
			}
			f.TokenGCM = req.TokenGCM ?? f.TokenGCM;
			if (!string.IsNullOrEmpty (req.CodigoBarrasAdicionar)) {
				var livre = loja.OrdensServicoLivres.FirstOrDefault (o => o.Numero.ToString () == req.CodigoBarrasAdicionar || o.GlobalId == req.CodigoBarrasAdicionar);
				if (livre == null)
					return Erro ($"Código de barras {req.CodigoBarrasAdicionar} não encontrado");
				loja.OrdensServicoLivres.Remove (livre);
				f.OrdensServico.Add (livre);
				req.IncluirOrdensServico = true;
			}
			loja.Salvar ();

			var etapas = Loja.Ordens (f).SelectMany (o => o.Etapas).Select (e => e.GlobalId).ToHashSet ();
			var registros = loja.RegistrosOcorrencia.Where (r => etapas.Contains (r.ExecucaoGlobalId)).ToList ();
			var uuids = registros.Select (r => r.UUID).ToHashSet ();
			return Json (new SincronizarResponse {
				DadosFuncionario = req.IncluirDadosFuncionario ? f.Dados : null,
				Packs = req.IncluirOrdensServico ? f.Packs : null,
				OrdensServico = req.IncluirOrdensServico ? f.OrdensServico : null,
				PeriodosPonto = req.IncluirPeriodosPonto ? f.PeriodosPonto : null,
				GruposOcorrenciaExecucao = req.IncluirOcorrenciasExecucao ? loja.GruposOcorrenciaExecucao : null,
				OcorrenciasExecucao = req.IncluirOcorrenciasExecucao ? loja.OcorrenciasExecucao : null,
				RegistrosOcorrencia = req.IncluirOrdensServico ? registros : null,
				FotosRegistroOcorrencia = req.IncluirOrdensServico ? loja.FotosRegistroOcorrencia.Where (x => uuids.Contains (x.RegistroOcorrenciaUUID)).ToList () : null,
			});
		}

		static string Digitos (string texto) => new string ((texto ?? "").Where (char.IsDigit).ToArray ());

		static async Task<T> Ler<T> (HttpContext http)
		{
			using var leitor = new StreamReader (http.Request.Body);
			return JsonConvert.DeserializeObject<T> (await leitor.ReadToEndAsync ());
		}

		static IResult Json (object valor) => Results.Content (JsonConvert.SerializeObject (valor), "application/json");

		static IResult Erro (string mensagem) => Results.Content (JsonConvert.SerializeObject (new ErrorResponse { ErrorMessage = mensagem }), "application/json", null, 422);

		static X509Certificate2 Certificado ()
		{
			using var chave = RSA.Create (2048);
			var pedido = new CertificateRequest ("CN=127.0.0.1", chave, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
			var cert = pedido.CreateSelfSigned (DateTimeOffset.Now.AddDays (-1), DateTimeOffset.Now.AddYears (1));
			return X509CertificateLoader.LoadPkcs12 (cert.Export (X509ContentType.Pfx), null);
		}
	}
}
