/*
 * Enumerations used by the transfer objects. Each Description attribute gives the Portuguese label
 * that EnumUtils.GetEnumLabel returns, and members without one fall back to their own name.
 * Numeric values follow declaration order from 0, so inserting a member anywhere but at the end
 * renumbers every member after it.
 */
using System.ComponentModel;

namespace EvneNor.Domain
{
    public enum SituacaoEtapa
    {
        [Description("Aguardando")] Aguardando,
        /// <summary>
        /// Execucao and EmExecucao share the label "Em execução", so a label alone does not
        /// identify a single member.
        /// </summary>
        [Description("Em execução")] Execucao,
        [Description("Pausada")] Pausada,
        [Description("Finalizada")] Finalizada,
        [Description("Recusada")] Recusada,
        [Description("Cancelada")] Cancelada,
        [Description("Cancelamento solicitado")] CancelamentoSolicitado,
        [Description("Aceite automático")] AceiteAutomatico,
        [Description("Aguardando aceite")] AguardandoAceite,
        [Description("Aguardando início")] AguardandoInicio,
        [Description("Baixada")] Baixada,
        [Description("Ciente inicial")] CienteInicial,
        /// <summary>
        /// Concluida and Concluido differ only in the last letter of their labels, "Concluída" and
        /// "Concluído".
        /// </summary>
        [Description("Concluída")] Concluida,
        [Description("Concluída com restrição")] ConcluidaComRestricao,
        [Description("Concluído")] Concluido,
        [Description("Em execução")] EmExecucao,
        [Description("Executada")] Executada,
        [Description("Interrompida")] Interrompida,
        [Description("Pendente")] Pendente,
        [Description("Produtividade zerada")] ProdutividadeZerada,
        [Description("Pronta para enviar")] ProntaPraEnviar,
        [Description("Solicitação confirmada")] SolicitacaoConfirmada,
        [Description("Solicitação superada")] SolicitacaoSuperada,
    }

    public enum TipoVinculo
    {
        [Description("Avulso")] Avulso,
        [Description("Agregado")] Agregado,
        [Description("Autônomo")] Autonomo,
        [Description("Biker")] Biker,
        [Description("Servidor")] Servidor,
    }

    public enum TipoOrdemServico
    {
        [Description("Entrega")] Entrega,
        [Description("Coleta")] Coleta,
        [Description("Sequencial")] Sequencial,
        [Description("Devolução")] Devolucao,
        [Description("Entrega em rota")] EntregaRota,
        [Description("Entrega em depósito")] EntregaDeposito,
        [Description("Coleta em depósito")] ColetaDeposito,
        [Description("Deslocamento")] Deslocamento,
    }

    public enum PrecificacaoOrdemServico
    {
        [Description("Fixa")] Fixa,
        [Description("Conforme executado")] ConformeExecutado,
    }

    /// <summary>
    /// Neither this enum nor CampoRegistroOcorrencia has Description attributes, so GetEnumLabel
    /// returns the member name, such as "AceiteEtapa".
    /// </summary>
    public enum OcorrenciaSistema
    {
        AceiteEtapa,
        Iniciada,
        OrdemServicoRecebida,
    }

    /// <summary>
    /// These are the keys of OcorrenciaExecucao.Campos, and CampoEhRequerido reads the flag stored
    /// for one key.
    /// </summary>
    public enum CampoRegistroOcorrencia
    {
        RecebedorNome,
        RecebedorDocumento,
        Observacoes,
        RecebedorAssinatura,
        Foto,
    }
}
