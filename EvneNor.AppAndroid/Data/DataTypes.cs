using System;

namespace EvneNor.AppAndroid.Data
{
    /// <summary>
    /// The slices of DataContext that SaveData writes; one bit each so a call can save several.
    /// </summary>
    [Flags]
    public enum DataTypes
    {
        Changes = 1 << 0,
        Localizacoes = 1 << 1,
        PeriodosPonto = 1 << 2,
        Packs = 1 << 3,
        OrdensServico = 1 << 4,
        DataHoraUltimaSincronia = 1 << 5,
        DadosFuncionario = 1 << 6,
        Token = 1 << 7,
        TokenGCM = 1 << 8,
        GrupoOcorrenciasExecucao = 1 << 9,
        OcorrenciasExecucao = 1 << 10,
        RegistrosOcorrencia = 1 << 11,
        FotoRegistroOcorrencia = 1 << 12,
    }
}
