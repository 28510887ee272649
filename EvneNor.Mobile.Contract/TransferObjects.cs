/*
 * Property classes for authenticating and synchronizing: requests and responses, and the packs,
 * service orders, stages, stops, occurrence records and photos they carry. Classes deriving from
 * MobileEntity are identified by a string GlobalId, and MobileChange carries such a GlobalId
 * together with a property name and a text value. Collections on the entity classes start empty,
 * while those on the request and response types and on DadosFuncionario start null. Only
 * OcorrenciaExecucao.CampoEhRequerido and RegistroOcorrencia's GlobalId hold logic.
 */
using System;
using System.Collections.Generic;
using EvneNor.Domain;

namespace EvneNor.Mobile.Contract.TransferObjects
{
    /// <summary>
    /// GlobalId is virtual so that RegistroOcorrencia can compute it from its UUID instead of
    /// storing it.
    /// </summary>
    public abstract class MobileEntity
    {
        public virtual string GlobalId { get; set; }
    }

    /// <summary>
    /// A single edit holds the target's GlobalId, a property name and the new value as text, so any
    /// typed value must be converted to and from a string.
    /// </summary>
    public class MobileChange
    {
        public string GlobalId { get; set; }
        public string Property { get; set; }
        public string Value { get; set; }
        public bool Local { get; set; }
    }

    /// <summary>
    /// The coordinates are nullable, so an address may arrive without a position; this class is not
    /// a MobileEntity and has no id.
    /// </summary>
    public class Local
    {
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string Cidade { get; set; }
        public string Descricao { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
    }

    public class Pack : MobileEntity
    {
        public string Nome { get; set; }
        public string Base { get; set; }
        public DateTime DataInicio { get; set; }
        public double? Distancia { get; set; }
        public string Duracao { get; set; }
        /// <summary>
        /// Because of the target-typed new(), a Pack created with new starts with empty lists
        /// rather than null, though the setters can still assign null.
        /// </summary>
        public List<OrdemServico> OrdensServico { get; set; } = new();
        public List<Parada> Paradas { get; set; } = new();
    }

    public class Parada : MobileEntity
    {
        public string Nome { get; set; }
        public string Descricao { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public double? DistanciaParadaAnterior { get; set; }
        public int Posicao { get; set; }
    }

    public class OrdemServico : MobileEntity
    {
        public int Numero { get; set; }
        public string Cliente { get; set; }
        public string Contato { get; set; }
        public TipoOrdemServico Tipo { get; set; }
        public PrecificacaoOrdemServico Precificacao { get; set; }
        public bool ExigirAssinatura { get; set; }
        public string OverviewPolyline { get; set; }
        public int? InicioServico { get; set; }
        public int? TerminoServico { get; set; }
        public List<Etapa> Etapas { get; set; } = new();
        public List<Deposito> Depositos { get; set; } = new();
    }

    /// <summary>
    /// Deposito derives from nothing and has no GlobalId; its only key is Numero, an int like
    /// Etapa.NumeroDeposito, which is nullable.
    /// </summary>
    public class Deposito
    {
        public int Numero { get; set; }
        public string Contato { get; set; }
        public string Observacoes { get; set; }
        public Local Local { get; set; }
    }

    public class Etapa : MobileEntity
    {
        public int Numero { get; set; }
        public SituacaoEtapa Situacao { get; set; }
        public bool RecusadaPeloBiker { get; set; }
        public string ParadaId { get; set; }
        public int? NumeroDeposito { get; set; }
        public bool Coleta { get; set; }
        public bool Entrega { get; set; }
        public bool Servico { get; set; }
        public Local Local { get; set; }
        public string Contato { get; set; }
        public string Agendamento { get; set; }
        public string Acoes { get; set; }
        public string Observacoes { get; set; }
        public decimal? ValorBiker { get; set; }
        public decimal? ValorReceber { get; set; }
        public decimal? ValorRecolher { get; set; }
        /// <summary>
        /// Array.Empty returns one shared zero-length array, which has no elements to change, so no
        /// instance can alter what another one sees.
        /// </summary>
        public NotaFiscal[] NotasFiscais { get; set; } = Array.Empty<NotaFiscal>();
        public Volume[] Volumes { get; set; } = Array.Empty<Volume>();
    }

    /// <summary>
    /// NotaFiscal declares its own GlobalId instead of deriving from MobileEntity, so code that
    /// takes a MobileEntity does not accept it.
    /// </summary>
    public class NotaFiscal
    {
        public string GlobalId { get; set; }
        public string Numero { get; set; }
        public string Serie { get; set; }
        public int? QtdeVolumes { get; set; }
    }

    public class Volume
    {
        public string Descricao { get; set; }
        public string NotaFiscalId { get; set; }
    }

    public class Localizacao
    {
        public DateTime DataHora { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public class RegistroPonto
    {
        public DateTime DataHora { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
    }

    /// <summary>
    /// A PeriodoPonto is identified by a Guid rather than a GlobalId string, and Inicio and Termino
    /// are references that may each be null.
    /// </summary>
    public class PeriodoPonto
    {
        public Guid UniqueId { get; set; }
        public RegistroPonto Inicio { get; set; }
        public RegistroPonto Termino { get; set; }
        public bool EnvioPendente { get; set; }
    }

    public class RegistroOcorrencia : MobileEntity
    {
        public Guid UUID { get; set; }
        /// <summary>
        /// GlobalId is always UUID.ToString() in the default hyphenated form. The empty setter
        /// discards any assigned value, so a serializer that writes GlobalId leaves it unchanged
        /// and only UUID decides it.
        /// </summary>
        public override string GlobalId { get => UUID.ToString(); set { } }
        public string ExecucaoGlobalId { get; set; }
        public int OcorrenciaId { get; set; }
        public DateTime DataHora { get; set; }
        public string RecebedorNome { get; set; }
        public string RecebedorDocumento { get; set; }
        public string RecebedorAssinatura { get; set; }
        public string Observacoes { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public bool EnvioPendente { get; set; }
    }

    public class FotoRegistroOcorrencia
    {
        public Guid UUID { get; set; }
        /// <summary>
        /// This property is a Guid, the same type as RegistroOcorrencia.UUID, rather than a string
        /// GlobalId.
        /// </summary>
        public Guid RegistroOcorrenciaUUID { get; set; }
        public string FilePath { get; set; }
        public bool EnvioPendente { get; set; }
    }

    public class GrupoOcorrenciaExecucao
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public int Ordem { get; set; }
    }

    public class OcorrenciaExecucao
    {
        public int Id { get; set; }
        public int GrupoId { get; set; }
        public string Nome { get; set; }
        public int Ordem { get; set; }
        public bool Ativo { get; set; }
        public bool DisponivelBiker { get; set; }
        public bool Coleta { get; set; }
        public bool Entrega { get; set; }
        public bool Servico { get; set; }
        public OcorrenciaSistema? OcorrenciaSistema { get; set; }
        public SituacaoEtapa? NovaSituacao { get; set; }
        public List<SituacaoEtapa> Situacoes { get; set; } = new();
        public List<int> Dependencias { get; set; } = new();
        public Dictionary<CampoRegistroOcorrencia, bool> Campos { get; set; } = new();

        /// <summary>
        /// A field is required only when its key exists and maps to true. For example, with Campos
        /// {Foto: true, Observacoes: false}, Foto gives true, Observacoes gives false and the
        /// absent RecebedorNome also gives false.
        /// </summary>
        public bool CampoEhRequerido(CampoRegistroOcorrencia campo)
        {
            return Campos.TryGetValue(campo, out var requerido) && requerido;
        }
    }

    public class LinkFuncionario
    {
        public string Texto { get; set; }
        public string Url { get; set; }
    }

    public class DadosFuncionario
    {
        public string Nome { get; set; }
        public TipoVinculo? TipoVinculo { get; set; }
        public bool Biker { get; set; }
        /// <summary>
        /// Links has no initializer, unlike the entity lists, so a new DadosFuncionario has Links
        /// null until it is set.
        /// </summary>
        public List<LinkFuncionario> Links { get; set; }
    }

    public class AutenticarRequest
    {
        public string Cpf { get; set; }
        public string Telefone { get; set; }
        public string TokenFirebase { get; set; }
        public string TokenGCM { get; set; }
    }

    public class AutenticarResponse
    {
        public string Token { get; set; }
        public DadosFuncionario DadosFuncionario { get; set; }
    }

    /// <summary>
    /// None of the lists here are initialized, so each one is null until assigned.
    /// </summary>
    public class SincronizarRequest
    {
        public DateTime DataHora { get; set; }
        public string TokenGCM { get; set; }
        public List<MobileChange> Changes { get; set; }
        public List<Localizacao> Localizacoes { get; set; }
        public List<PeriodoPonto> PeriodosPonto { get; set; }
        public List<RegistroOcorrencia> RegistrosOcorrencia { get; set; }
        public bool IncluirDadosFuncionario { get; set; }
        public bool IncluirOrdensServico { get; set; }
        public bool IncluirPeriodosPonto { get; set; }
        public bool IncluirOcorrenciasExecucao { get; set; }
        /// <summary>
        /// A byte holds 0 to 255, so a fractional level such as 0.85 must be scaled and cast before
        /// it fits.
        /// </summary>
        public byte PercentualBateria { get; set; }
        public string CodigoBarrasAdicionar { get; set; }
    }

    /// <summary>
    /// Every list here starts null, so a consumer must handle null for any list it reads.
    /// </summary>
    public class SincronizarResponse
    {
        public DadosFuncionario DadosFuncionario { get; set; }
        public List<Pack> Packs { get; set; }
        public List<OrdemServico> OrdensServico { get; set; }
        public List<PeriodoPonto> PeriodosPonto { get; set; }
        public List<GrupoOcorrenciaExecucao> GruposOcorrenciaExecucao { get; set; }
        public List<OcorrenciaExecucao> OcorrenciasExecucao { get; set; }
        public List<RegistroOcorrencia> RegistrosOcorrencia { get; set; }
        public List<FotoRegistroOcorrencia> FotosRegistroOcorrencia { get; set; }
    }

    public class ErrorResponse
    {
        public string ErrorMessage { get; set; }
    }
}
