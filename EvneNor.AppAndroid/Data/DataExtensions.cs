/*
 * Extension methods that derive states, distances and list rows for packs, service orders
 * (OrdemServico) and their steps (Etapa). Step state is read through DataContext.Current. Combinar
 * merges the states of many steps into one, and the same rollup is applied to a pack, a stop
 * (Parada) and a service order. The two ToGrouped methods turn (pack, order, step) tuples into
 * RecyclerView rows. Rows are grouped by state, ordered by ObterOrdemExibicao, and sorted by the
 * distance from CalcularDistanciaPendente. Their header clicks toggle a caller-owned set of
 * expanded states and then call back so the caller rebuilds the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.ViewHolders;
using EvneNor.Domain;
using EvneNor.Mobile.Contract.TransferObjects;
using AndroidX.Core.Content;
using PELVANIA;

namespace EvneNor.AppAndroid.Data
{
    public static class DataExtensions
    {
        public static bool AceitePendente(this Pack pack)
        {
            return pack.OrdensServico.Any(os => os.AceitePendente());
        }

        /// <summary>
        /// True when at least one step of the order is pending acceptance; an order with no steps
        /// gives false.
        /// </summary>
        public static bool AceitePendente(this OrdemServico ordemServico)
        {
            return ordemServico.Etapas.Any(e => e.AceitePendente());
        }

        /// <summary>
        /// Reads Situacao and RecusadaPeloBiker through DataContext.Current rather than from the
        /// object itself. A step is pending only while it is Aguardando and the biker has not
        /// refused it.
        /// </summary>
        public static bool AceitePendente(this Etapa etapa)
        {
            var situacao = DataContext.Current.GetValue<Etapa, SituacaoEtapa>(etapa, et => et.Situacao);
            if (situacao == SituacaoEtapa.Aguardando) return !DataContext.Current.GetValue<Etapa, bool>(etapa, et => et.RecusadaPeloBiker);
            return false;
        }

        public static Etapa ObterProximaEtapaSequencial(this OrdemServico ordemServico)
        {
            // Only sequential orders have a "next" step; every other type gets null.
            if (ordemServico.Tipo != TipoOrdemServico.Sequencial) return null;
            // Takes the first step, in collection order, that is still Aguardando, Execucao or
            // Pausada. Finished, refused and cancelled steps are skipped, and null comes back when
            // none is left.
            return ordemServico.Etapas.FirstOrDefault(e =>
            {
                var situacao = e.ObterSituacao();
                return situacao == SituacaoEtapa.Aguardando || situacao == SituacaoEtapa.Execucao || situacao == SituacaoEtapa.Pausada;
            });
        }

        public static IEnumerable<(GrupoOcorrenciaExecucao grupo, OcorrenciaExecucao ocorrencia)> ObterOcorrenciasAplicaveisOrdenadas(this OrdemServico ordemServico, Etapa etapa)
        {
            // The iterator is lazy, so these records and the step state are read when enumeration
            // starts, not when the method is called.
            var registrosOcorrencias = DataContext.Current.ObterRegistrosOcorrencia(etapa);
            var situacao = DataContext.Current.GetValue<Etapa, SituacaoEtapa>(etapa, e => e.Situacao);

            foreach (var (grupo, ocorrencia) in DataContext.Current.ObterGrupoOcorrenciasOrdenados())
            {
                if (!ocorrencia.Ativo) continue;
                if (!ocorrencia.DisponivelBiker) continue;
                if (!ocorrencia.Situacoes.Contains(situacao)) continue;

                // Devolucao orders accept collection occurrences even on steps not flagged Coleta.
                // EntregaRota orders do the same for delivery occurrences.
                var aplica = (ocorrencia.Coleta && (etapa.Coleta || ordemServico.Tipo == TipoOrdemServico.Devolucao))
                    || (ocorrencia.Entrega && (etapa.Entrega || ordemServico.Tipo == TipoOrdemServico.EntregaRota))
                    || (ocorrencia.Servico && etapa.Servico);

                if (!aplica) continue;

                // An occurrence already recorded for this step is not offered again.
                if (registrosOcorrencias.Any(h => h.OcorrenciaId == ocorrencia.Id)) continue;
                // An occurrence with dependencies is offered once any one of them is recorded.
                // With dependencies D1 and D2 and only D2 recorded, All(...) is false, so it is
                // kept.
                if (ocorrencia.Dependencias.Any() && ocorrencia.Dependencias.All(d => !registrosOcorrencias.Any(h => h.OcorrenciaId == d))) continue;

                yield return (grupo, ocorrencia);
            }
        }

        public static double? CalcularDistanciaPendente(this Pack pack)
        {
            // Min over double? ignores nulls, so this is the nearest pending distance among the
            // orders. It is null when every order gives null or the pack has no orders.
            return pack.OrdensServico.Min(os => os.CalcularDistanciaPendente());
        }

        public static double? CalcularDistanciaPendente(this OrdemServico ordemServico)
        {
            return ordemServico.Etapas.Min(e => e.CalcularDistanciaPendente());
        }

        public static double? CalcularDistanciaPendente(this Etapa etapa)
        {
            // A step without both coordinates has no distance.
            if (etapa.Local?.Latitude == null || etapa.Local?.Longitude == null) return null;

            // Reads Situacao directly from the step, unlike ObterSituacao, which goes through
            // DataContext.Current. Concluded steps get no distance.
            if (etapa.Situacao == SituacaoEtapa.Recusada ||
                etapa.Situacao == SituacaoEtapa.Finalizada ||
                etapa.Situacao == SituacaoEtapa.Cancelada)
                return null;

            var currentLocation = Helpers.LocationHelper.GetLastKnownLocation();
            if (currentLocation == null) return null;

            // Straight distance in kilometres from the device's last known position to the step's
            // location.
            return PELVANIA.Utils.GeoUtils.ObterDistanciaKm(currentLocation.Latitude,
                currentLocation.Longitude,
                etapa.Local.Latitude.Value,
                etapa.Local.Longitude.Value);
        }

        public static SituacaoEtapa ObterSituacao(this Pack pack)
        {
            return pack.OrdensServico.Select(os => os.ObterSituacao()).Combinar();
        }

        public static SituacaoEtapa ObterSituacao(this Parada parada, Pack pack)
        {
            // Combines only the steps of this pack whose ParadaId matches the stop's GlobalId.
            // With no matching steps, Combinar yields Finalizada.
            return pack.OrdensServico
                .SelectMany(os => os.Etapas)
                .Where(e => e.ParadaId == parada.GlobalId)
                .Select(e => e.ObterSituacao())
                .Combinar();
        }

        public static SituacaoEtapa ObterSituacao(this OrdemServico ordemServico)
        {
            return ordemServico.Etapas.Select(e => e.ObterSituacao()).Combinar();
        }

        public static SituacaoEtapa ObterSituacao(this Etapa etapa)
        {
            return DataContext.Current.GetValue<Etapa, SituacaoEtapa>(etapa, et => et.Situacao);
        }

        public static bool EhConcluido(this SituacaoEtapa situacao)
        {
            switch (situacao)
            {
                case SituacaoEtapa.Finalizada:
                    return true;
                case SituacaoEtapa.Recusada:
                    return true;
                case SituacaoEtapa.Cancelada:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Sort key for state groups: concluded states come first and Aguardando last. Any other
        /// value sorts after all of them with 9.
        /// </summary>
        public static int ObterOrdemExibicao(this SituacaoEtapa situacao)
        {
            switch (situacao)
            {
                case SituacaoEtapa.Finalizada:
                    return 1;
                case SituacaoEtapa.Cancelada:
                    return 2;
                case SituacaoEtapa.Recusada:
                    return 3;
                case SituacaoEtapa.Pausada:
                    return 4;
                case SituacaoEtapa.Execucao:
                    return 5;
                case SituacaoEtapa.Aguardando:
                    return 6;
            }
            return 9;
        }

        public static SituacaoEtapa Combinar(this IEnumerable<SituacaoEtapa> situacoes)
        {
            // Each Particionar call also replaces situacoes with what is left. Any Aguardando wins
            // at once.
            if (Particionar(situacoes, s => s == SituacaoEtapa.Aguardando, out situacoes).Any()) return SituacaoEtapa.Aguardando;
            // Recusada wins only if nothing but Recusada remains. Otherwise the Recusada entries
            // are still dropped from situacoes. Example: {Recusada, Cancelada} fails here, leaves
            // {Cancelada}, and the next line returns Cancelada.
            if (Particionar(situacoes, s => s == SituacaoEtapa.Recusada, out situacoes).Any() && !situacoes.Any()) return SituacaoEtapa.Recusada;
            if (Particionar(situacoes, s => s == SituacaoEtapa.Cancelada, out situacoes).Any() && !situacoes.Any()) return SituacaoEtapa.Cancelada;
            // Recusada and Cancelada have been removed by now, so {Finalizada, Recusada} gives
            // Finalizada. An empty input also reaches this line and gives Finalizada, because All
            // is true for no elements.
            if (situacoes.All(s => s == SituacaoEtapa.Finalizada)) return SituacaoEtapa.Finalizada;
            if (situacoes.All(s => s == SituacaoEtapa.Execucao)) return SituacaoEtapa.Execucao;
            // Any other mix, such as {Execucao, Finalizada}, is reported as Pausada.
            return SituacaoEtapa.Pausada;
        }

        public static Android.Graphics.Drawables.Drawable GetDrawable(this SituacaoEtapa situacaoEtapa)
        {
            // Recusada and any state not listed fall through to the blue icon.
            return ContextCompat.GetDrawable(Android.App.Application.Context, 
                situacaoEtapa switch
                {
                    SituacaoEtapa.Aguardando => Resource.Drawable.Icone_Caixa_Vermelha,
                    SituacaoEtapa.Execucao => Resource.Drawable.Icone_Caixa_Amarela,
                    SituacaoEtapa.Pausada => Resource.Drawable.Icone_Caixa_Amarela,
                    SituacaoEtapa.Finalizada => Resource.Drawable.Icone_Caixa_Verde,
                    SituacaoEtapa.Cancelada => Resource.Drawable.Icone_Caixa_Cinza,
                    _ => Resource.Drawable.Icone_Caixa_Azul,
                });
        }

        public static IEnumerable<RecyclerItem> ToGroupedEtapaRecyclerItems(this IEnumerable<(Pack pack, OrdemServico OrdemServico, Etapa Etapa)> itens, string prefixo, HashSet<SituacaoEtapa> situacoesCongeladas, HashSet<SituacaoEtapa> situacoesExpandidas, Action atualizar, bool mostrarOS = false)
        {
            // Each group emits a divider and a title, then its steps only if the state is in
            // situacoesExpandidas. The sequence is lazy, so the set is read when the caller
            // enumerates it.
            return itens.GroupBy(x => x.Etapa.ObterSituacao())
                .OrderBy(g => g.Key.ObterOrdemExibicao())
                .SelectMany(g => Enumerable.Empty<RecyclerItem>()

                .Concat(new RecyclerItem[]
                {
                    RecyclerView<bool, HDividerViewHolder>.With(true),
                    RecyclerView<TituloViewHolderData, TituloViewHolder>.With(new TituloViewHolderData
                    {
                        Texto = $"{prefixo} - {EnumUtils.GetEnumLabel(g.Key)} ({g.Count()})",
                        Expanded = situacoesExpandidas.Contains(g.Key),
                        ShowExpandIcon = !situacoesCongeladas.Contains(g.Key),
                        OnClick = situacoesCongeladas.Contains(g.Key) ? null : () =>
                        {
                            // Toggles the caller's set, so the expanded state outlives this
                            // sequence. atualizar is then expected to rebuild the list. Frozen
                            // states get no handler and no expand icon.
                            if (situacoesExpandidas.Contains(g.Key))
                            {
                                situacoesExpandidas.Remove(g.Key);
                            }
                            else
                            {
                                situacoesExpandidas.Add(g.Key);
                            }
                            atualizar();
                        }
                    })
                })

                .Concat(!situacoesExpandidas.Contains(g.Key) ? Enumerable.Empty<RecyclerItem>() : g
                    .Select(x => new
                    {
                        Pack = x.pack,
                        OrdemServico = x.OrdemServico,
                        Etapa = x.Etapa,
                        Distancia = x.Etapa.CalcularDistanciaPendente()
                    })
                    .OrderBy(x => x.Distancia)
                    .Select(x => RecyclerView<EtapaViewHolderData, EtapaViewHolder>.With(new EtapaViewHolderData
                    {
                        Pack = x.Pack,
                        OrdemServico = x.OrdemServico,
                        Etapa = x.Etapa,
                        MostrarOS = mostrarOS,
                        Distancia = x.Distancia,
                    }))));
        }

        public static IEnumerable<RecyclerItem> ToGroupedOSRecyclerItems(this IEnumerable<(Pack pack, OrdemServico OrdemServico, Etapa Etapa)> itens, HashSet<SituacaoEtapa> situacoesCongeladas, HashSet<SituacaoEtapa> situacoesExpandidas, Action atualizar)
        {
            // The first grouping collapses the step tuples to one entry per (pack, order) pair. An
            // order with several steps is then listed and counted once. The second grouping uses
            // the order's combined state.
            return itens.GroupBy(x => (x.pack, x.OrdemServico))
                .GroupBy(x => x.Key.OrdemServico.ObterSituacao())
                .OrderBy(g => g.Key.ObterOrdemExibicao())
                .SelectMany(g => Enumerable.Empty<RecyclerItem>()

                .Concat(new RecyclerItem[]
                {
                    RecyclerView<TituloViewHolderData, TituloViewHolder>.With(new TituloViewHolderData
                    {
                        Texto = $"Ordens Serviço - {EnumUtils.GetEnumLabel(g.Key)} ({g.Count()})",
                        Expanded = situacoesExpandidas.Contains(g.Key),
                        ShowExpandIcon = !situacoesCongeladas.Contains(g.Key),
                        OnClick = situacoesCongeladas.Contains(g.Key) ? null : () =>
                        {
                            if (situacoesExpandidas.Contains(g.Key))
                            {
                                situacoesExpandidas.Remove(g.Key);
                            }
                            else
                            {
                                situacoesExpandidas.Add(g.Key);
                            }
                            atualizar();
                        }
                    })
                })

                .Concat(!situacoesExpandidas.Contains(g.Key) ? Enumerable.Empty<RecyclerItem>() : g
                    .Select(x => new
                    {
                        Pack = x.Key.pack,
                        OrdemServico = x.Key.OrdemServico,
                        Distancia = x.Key.OrdemServico.CalcularDistanciaPendente()
                    })
                    .OrderBy(x => x.Distancia)
                    .Select(x => RecyclerView<OrdemServicoViewHolderData, OrdemServicoViewHolder>.With(new OrdemServicoViewHolderData
                    {
                        Pack = x.Pack,
                        OrdemServico = x.OrdemServico,
                        Distancia = x.Distancia,
                    }))));
        }

        internal static IEnumerable<SituacaoEtapa> Particionar(IEnumerable<SituacaoEtapa> situacoes, Func<SituacaoEtapa, bool> selector, out IEnumerable<SituacaoEtapa> restante)
        {
            // ToLookup enumerates the source once. A key with no matches returns an empty
            // sequence, so both outputs are always non-null. restante keeps the non-matching
            // states in their original order.
            var res = situacoes.ToLookup(selector);
            restante = res[false];
            return res[true];
        }
    }
}
