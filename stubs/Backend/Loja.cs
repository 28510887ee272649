// Stand-in for the mobile backend's store: employees with their orders, sessions, periods, locations,
// occurrences and photos, kept in a JSON file (and photo files) under its data folder; the first run reads seed.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvneNor.Mobile.Contract.TransferObjects;
using Newtonsoft.Json;

namespace EvneNor.Backend
{
	public class Funcionario
	{
		public string Cpf { get; set; }
		public string Telefone { get; set; }
		public DadosFuncionario Dados { get; set; }
		public List<Pack> Packs { get; set; } = new ();
		public List<OrdemServico> OrdensServico { get; set; } = new ();
		public List<PeriodoPonto> PeriodosPonto { get; set; } = new ();
		public List<Localizacao> Localizacoes { get; set; } = new ();
		public string TokenGCM { get; set; }
	}

	public class Loja
	{
		public List<Funcionario> Funcionarios { get; set; } = new ();
		public List<OrdemServico> OrdensServicoLivres { get; set; } = new ();
		public List<GrupoOcorrenciaExecucao> GruposOcorrenciaExecucao { get; set; } = new ();
		public List<OcorrenciaExecucao> OcorrenciasExecucao { get; set; } = new ();
		public List<RegistroOcorrencia> RegistrosOcorrencia { get; set; } = new ();
		public List<FotoRegistroOcorrencia> FotosRegistroOcorrencia { get; set; } = new ();
		public Dictionary<string, string> Sessoes { get; set; } = new ();

		[JsonIgnore] public string Pasta { get; private set; }
		string Arquivo => Path.Combine (Pasta, "loja.json");
		public string ArquivoFoto (Guid foto) => Path.Combine (Pasta, "fotos", foto.ToString ());

		public static Loja Abrir (string pasta, string semente)
		{
			Directory.CreateDirectory (Path.Combine (pasta, "fotos"));
			var arquivo = Path.Combine (pasta, "loja.json");
			var loja = JsonConvert.DeserializeObject<Loja> (File.ReadAllText (File.Exists (arquivo) ? arquivo : semente));
			loja.Pasta = pasta;
			return loja;
		}

		public void Salvar () => File.WriteAllText (Arquivo, JsonConvert.SerializeObject (this, Formatting.Indented));

		public Funcionario PorToken (string token) =>
			token != null && Sessoes.TryGetValue (token, out var cpf) ? Funcionarios.FirstOrDefault (f => f.Cpf == cpf) : null;

		public static IEnumerable<OrdemServico> Ordens (Funcionario f) => f.Packs.SelectMany (p => p.OrdensServico).Concat (f.OrdensServico);

		public static IEnumerable<MobileEntity> Entidades (Funcionario f) =>
			f.Packs.Cast<MobileEntity> ().Concat (f.Packs.SelectMany (p => p.Paradas))
				.Concat (Ordens (f)).Concat (Ordens (f).SelectMany (o => o.Etapas));
	}
}
