/*
 * Keeps the app's offline state in one process-wide instance: pending property edits, queued
 * locations, time-clock periods, occurrence records and photos, and the packs, service orders and
 * occurrence catalogs that come from the server. All of it is loaded from ObjectStorage or shared
 * preferences when the instance is built. The mutating methods update memory, persist the affected
 * slices through SaveData's flag set, and usually schedule Sincronizar, which merges calls made
 * close together into one round trip on a background worker. SincronizarInternal takes a snapshot
 * of what is pending and sends it, then removes or unflags exactly what was sent. It merges the
 * server's reply with items still pending, saves, notifies observers and may open a screen for
 * work awaiting acceptance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using EvneNor.AppAndroid.Exceptions;
using EvneNor.AppAndroid.Services;
using EvneNor.AppAndroid.Helpers;
using Newtonsoft.Json;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Android.Runtime;
using Android.Widget;
using EvneNor.Domain;
using EvneNor.Mobile.Contract.TransferObjects;
using EvneNor.AppAndroid.Activities;
using Xamarin.Essentials;

namespace EvneNor.AppAndroid.Data
{
    /// <summary>
    /// Pending local edits live beside server data, so readers go through GetValue or the Obter
    /// methods to see the value the user last set rather than the one the server last sent.
    /// </summary>
    public class DataContext
    {
        /// <summary>
        /// Callbacks registered through ObserveChanges, run after each successful sync; each is
        /// removed by disposing the handle that ObserveChanges returned.
        /// </summary>
        private readonly List<Action> _changeObservers = new List<Action>();
        private readonly List<Action> _invalidTokenObservers = new List<Action>();

        /// <summary>
        /// One entry per (GlobalId, Property) pair holding the JSON of the latest value; entries
        /// stay until a sync completes.
        /// </summary>
        private readonly IList<MobileChange> _changes;

        /// <summary>
        /// Locations queue here until a sync sends them; entries are removed only after the server
        /// call returns.
        /// </summary>
        private readonly List<Localizacao> _localizacoes;

        private IList<Pack> _packs;
        private IList<OrdemServico> _ordensServico;

        private IList<GrupoOcorrenciaExecucao> _gruposOcorrenciaExecucao;
        private IList<OcorrenciaExecucao> _ocorrenciasExecucao;
        private List<RegistroOcorrencia> _registrosOcorrencia;
        private List<FotoRegistroOcorrencia> _fotosRegistroOcorrencia;

        /// <summary>
        /// Keyed by UniqueId, so adding or altering a period with the same id replaces the earlier
        /// one.
        /// </summary>
        private Dictionary<Guid, PeriodoPonto> _periodosPonto;

        private DadosFuncionario _dadosFuncionario;
        private string _token;
        private string _tokenGCM;
        /// <summary>
        /// Null until the first successful sync has been stored in preferences.
        /// </summary>
        private DateTime? _dataHoraUltimaSincronia;

        private static DataContext _current;
        private static readonly object _currentLock = new object();

        /// <summary>
        /// Lazily created with double-checked locking, so concurrent first reads still build only
        /// one instance and load storage once.
        /// </summary>
        public static DataContext Current
        {
            get
            {
                if (_current == null)
                {
                    lock (_currentLock)
                    {
                        if (_current == null)
                        {
                            _current = new DataContext();
                        }
                    }
                }

                return _current;
            }
        }

        /// <summary>
        /// The list is locked because SincronizarInternal copies and trims it from a worker thread;
        /// the sync is a light one, delayed 500 ms so nearby calls share a round trip.
        /// </summary>
        public void AdicionarLocalizacao(Localizacao localizacao)
        {
            lock (_localizacoes)
                _localizacoes.Add(localizacao);
            SaveData(DataTypes.Localizacoes);
            Sincronizar(false, 500);
        }

        public IList<MobileChange> Changes => _changes;

        public IList<Pack> Packs => _packs;

        public IList<OrdemServico> OrdensServico => _ordensServico;

        /// <summary>
        /// Orders inside a pack are paired with their pack, and standalone orders with null.
        /// Example: one pack with 2 orders plus 3 standalone orders gives 5 tuples, the last 3 with
        /// a null Pack.
        /// </summary>
        public IList<(Pack Pack, OrdemServico OrdemServico)> ObterTodasOrdensServico()
        {
            return Packs.SelectMany(p => p.OrdensServico, (p, o) => (p, o))
                .Concat(OrdensServico.Select(o => ((Pack)null, o)))
                .ToArray();
        }

        /// <summary>
        /// A null packId searches only the standalone orders. An unknown packId gives (null, null),
        /// while a known pack without that order gives (pack, null).
        /// </summary>
        public (Pack Pack, OrdemServico OrdemServico) ObterOrdemServicoPorId(string packId, string ordemServicoId)
        {
            if (packId == null)
            {
                return (null, OrdensServico.FirstOrDefault(os => os.GlobalId == ordemServicoId));
            }

            var pack = Packs.FirstOrDefault(p => p.GlobalId == packId);

            return pack == null
                ? (null, null)
                : (pack, pack.OrdensServico.FirstOrDefault(os => os.GlobalId == ordemServicoId));
        }

        public (Pack Pack, Parada Parada) ObterParadaPorId(string packId, string paradaId)
        {
            var pack = Packs.FirstOrDefault(p => p.GlobalId == packId);

            return pack == null
                ? (null, null)
                : (pack, pack.Paradas.FirstOrDefault(os => os.GlobalId == paradaId));
        }

        /// <summary>
        /// Pairs each occurrence with its group and sorts by the group's Ordem, then the
        /// occurrence's Ordem. ToDictionary throws if two groups share an Id, and the indexer
        /// throws if an occurrence names a GrupoId that is not in the loaded groups.
        /// </summary>
        public IList<(GrupoOcorrenciaExecucao GrupoOcorrenciaExecucao, OcorrenciaExecucao OcorrenciaExecucao)> ObterGrupoOcorrenciasOrdenados()
        {
            var gruposPorId = _gruposOcorrenciaExecucao.ToDictionary(g => g.Id);
            return _ocorrenciasExecucao.Select(ocorrencia => (gruposPorId[ocorrencia.GrupoId], ocorrencia)).OrderBy(g => g.Item1.Ordem).ThenBy(g => g.Item2.Ordem).ToList();
        }

        public OcorrenciaExecucao ObterOcorrenciaPorId(int ocorrenciaId)
        {
            return _ocorrenciasExecucao.FirstOrDefault(o => o.Id == ocorrenciaId);
        }

        public OcorrenciaExecucao ObterOcorrenciaSistema(OcorrenciaSistema ocorrenciaSistema)
        {
            return _ocorrenciasExecucao.FirstOrDefault(o => o.OcorrenciaSistema == ocorrenciaSistema);
        }

        public IList<RegistroOcorrencia> RegistrosOcorrencia => _registrosOcorrencia;

        public RegistroOcorrencia[] ObterRegistrosOcorrencia(Etapa etapa)
        {
            return _registrosOcorrencia.Where(h => h.ExecucaoGlobalId == etapa.GlobalId).ToArray();
        }

        /// <summary>
        /// Flagging the record as pending keeps it in the payload of every sync until one succeeds,
        /// and it also makes the local copy win over the server copy when the reply is merged.
        /// </summary>
        public void RegistrarOcorrencia(RegistroOcorrencia registroOcorrencia)
        {
            registroOcorrencia.EnvioPendente = true;
            _registrosOcorrencia.Add(registroOcorrencia);

            SaveData(DataTypes.RegistrosOcorrencia);
            Sincronizar(completa: true, 1000);
        }

        public IList<FotoRegistroOcorrencia> FotosRegistroOcorrencia => _fotosRegistroOcorrencia;

        public FotoRegistroOcorrencia[] ObterFotosRegistroOcorrencia(RegistroOcorrencia registroOcorrencia)
        {
            return _fotosRegistroOcorrencia.Where(f => f.RegistroOcorrenciaUUID == registroOcorrencia.UUID).ToArray();
        }

        /// <summary>
        /// The photo's file is uploaded later, only on Wi-Fi, inside SincronizarInternal. This
        /// method only queues the record and asks for a complete sync.
        /// </summary>
        public void AdicionarFotoRegistroOcorrencia(FotoRegistroOcorrencia fotoRegistroOcorrencia)
        {
            fotoRegistroOcorrencia.EnvioPendente = true;
            _fotosRegistroOcorrencia.Add(fotoRegistroOcorrencia);

            SaveData(DataTypes.FotoRegistroOcorrencia);
            Sincronizar(completa: true, 1000);
        }

        public Dictionary<Guid, PeriodoPonto> PeriodosPonto => _periodosPonto;

        /// <summary>
        /// Identical in effect to AlterarPeriodoPonto: both mark the period pending and store it
        /// under its UniqueId, replacing any existing entry.
        /// </summary>
        public void AdicionarPeriodoPonto(PeriodoPonto periodoPonto)
        {
            periodoPonto.EnvioPendente = true;
            _periodosPonto[periodoPonto.UniqueId] = periodoPonto;

            SaveData(DataTypes.PeriodosPonto);
            Sincronizar(false, 500);
        }

        public void AlterarPeriodoPonto(PeriodoPonto periodoPonto)
        {
            periodoPonto.EnvioPendente = true;
            _periodosPonto[periodoPonto.UniqueId] = periodoPonto;

            SaveData(DataTypes.PeriodosPonto);
            Sincronizar(false, 500);
        }

        /// <summary>
        /// Finds the first period started today, by local date, that has no end yet. A period left
        /// open since yesterday is not returned.
        /// </summary>
        public PeriodoPonto ObterPeriodoPontoAbertoHoje()
        {
            return _periodosPonto.Values.FirstOrDefault(p => p.Inicio.DataHora.Date == DateTime.Today && p.Termino == null);
        }

        public DadosFuncionario DadosFuncionario
        {
            get => _dadosFuncionario;
            set
            {
                _dadosFuncionario = value; 
                SaveData(DataTypes.DadosFuncionario);
            }
        }

        public DateTime? DataHoraUltimaSincronia => _dataHoraUltimaSincronia;

        /// <summary>
        /// Setting null (as the invalid-token path does) also writes null to preferences, so the
        /// logged-out state survives a restart.
        /// </summary>
        public string Token
        {
            get => _token;
            set 
            { 
                _token = value;
                SaveData(DataTypes.Token);
            }
        }

        /// <summary>
        /// A sync is scheduled only when a login token exists, since without one there is nothing
        /// to register the push token for.
        /// </summary>
        public string TokenGCM
        {
            get => _tokenGCM;
            set 
            {
                _tokenGCM = value;
                SaveData(DataTypes.TokenGCM);

                if (Token != null) Sincronizar(false, 500);
            }
        }

        /// <summary>
        /// Each ObjectStorage key here must match the key that SaveData writes. A missing or empty
        /// store falls back to an empty collection, so no field starts null.
        /// </summary>
        public DataContext()
        {
            _changes = ObjectStorage.Get<List<MobileChange>>("Changes") ?? new List<MobileChange>();
            _localizacoes = ObjectStorage.Get<List<Localizacao>>("Localizacoes") ?? new List<Localizacao>();
            _periodosPonto = ObjectStorage.Get<Dictionary<Guid, PeriodoPonto>>("PeriodosPonto") ?? new Dictionary<Guid, PeriodoPonto>();
            _registrosOcorrencia = ObjectStorage.Get<List<RegistroOcorrencia>>("RegistrosOcorrencia") ?? new List<RegistroOcorrencia>();
            _fotosRegistroOcorrencia = ObjectStorage.Get<List<FotoRegistroOcorrencia>>("FotoRegistroOcorrencia") ?? new List<FotoRegistroOcorrencia>();

            _packs = ObjectStorage.Get<List<Pack>>("Packs") ?? new List<Pack>();
            _ordensServico = ObjectStorage.Get<List<OrdemServico>>("OrdensServico") ?? new List<OrdemServico>();

            _gruposOcorrenciaExecucao = ObjectStorage.Get<List<GrupoOcorrenciaExecucao>>("GrupoOcorrenciasExecucao") ?? new List<GrupoOcorrenciaExecucao>();
            _ocorrenciasExecucao = ObjectStorage.Get<List<OcorrenciaExecucao>>("OcorrenciasExecucao") ?? new List<OcorrenciaExecucao>();

            _dadosFuncionario = ObjectStorage.Get<DadosFuncionario>("DadosFuncionario") ?? new DadosFuncionario();

            var sharedPreferences = Application.Context.GetSharedPreferences("Preferences", FileCreationMode.Private);
            _token = sharedPreferences.GetString("token", null);
            _tokenGCM = sharedPreferences.GetString("tokenGCM", null);
            _dataHoraUltimaSincronia = sharedPreferences.GetDateTime("dataHoraUltimaSincronia");
        }

        /// <summary>
        /// Records a user edit as a pending change instead of writing to the entity. The comparison
        /// uses GetValue, so setting a value back to what is already pending, or to the entity's
        /// own value when nothing is pending, does nothing.
        /// </summary>
        public void SetValue<T, P>(T obj, Expression<Func<T, P>> property, P value, bool local = false)
            where T : MobileEntity
        {
            if (Equals(GetValue(obj, property), value)) return;

            var propertyName = GetPropertyName(property);

            // An existing change for the same property is reused, so only the latest value is
            // kept. Its Local flag is the one from the first call; later local arguments are
            // ignored for it.
            var change = GetChange(obj, propertyName);
            if (change == null)
            {
                change = new MobileChange
                {
                    GlobalId = obj.GlobalId,
                    Property = propertyName,
                    Local = local,
                };

                lock (_changes)
                    _changes.Add(change);
            }

            // Stored as JSON so that any property type fits in MobileChange.Value. Example:
            // SetValue(os, o => o.Status, 3) stores "3" under Property "Status".
            change.Value = JsonConvert.SerializeObject(value);
            SaveData(DataTypes.Changes);
            Sincronizar(completa: true, 1000);
        }

        /// <summary>
        /// A pending change overrides the entity, so screens show the edit before the server has
        /// seen it. The expression is compiled on every call that has no pending change.
        /// </summary>
        public P GetValue<T, P>(T obj, Expression<Func<T, P>> property)
            where T : MobileEntity
        {
            var propertyName = GetPropertyName(property);

            var change = GetChange(obj, propertyName);
            if (change != null)
            {
                return JsonConvert.DeserializeObject<P>(change.Value);
            }

            return property
                .Compile()
                .Invoke(obj);
        }

        public bool HasChange<T, P>(T obj, Expression<Func<T, P>> property)
            where T : MobileEntity
        {
            var propertyName = GetPropertyName(property);

            return GetChange(obj, propertyName) != null;
        }

        /// <summary>
        /// Expects the body to be a direct member access such as o =&gt; o.Status. For o =&gt;
        /// o.A.B the name is "B", which is also the key used for the change.
        /// </summary>
        private static string GetPropertyName(LambdaExpression lambda)
        {
            var me = lambda.Body as MemberExpression;
            return me.Member.Name;
        }

        /// <summary>
        /// The lock matches the one SincronizarInternal holds while trimming the list, so the
        /// search never runs while the list is being changed.
        /// </summary>
        private MobileChange GetChange<T>(T obj, string propertyName)
            where T : MobileEntity
        {
            lock (_changes)
                return _changes
                    .FirstOrDefault(c => c.GlobalId == obj.GlobalId && c.Property == propertyName);
        }

        /// <summary>
        /// DataTypes is treated as a bit set: each flag is tested on its own, so one call can
        /// persist several slices. Example: Changes | Token writes the change list and the token
        /// preference.
        /// </summary>
        private void SaveData(DataTypes types)
        {
            if ((types & DataTypes.Changes) == DataTypes.Changes)
            {
                lock (_changes)
                    ObjectStorage.Save("Changes", _changes);
            }

            if ((types & DataTypes.Localizacoes) == DataTypes.Localizacoes)
            {
                lock (_localizacoes)
                    ObjectStorage.Save("Localizacoes", _localizacoes);
            }

            if ((types & DataTypes.PeriodosPonto) == DataTypes.PeriodosPonto)
            {
                ObjectStorage.Save("PeriodosPonto", _periodosPonto);
            }

            if ((types & DataTypes.Packs) == DataTypes.Packs)
            {
                ObjectStorage.Save("Packs", _packs);
            }

            if ((types & DataTypes.OrdensServico) == DataTypes.OrdensServico)
            {
                ObjectStorage.Save("OrdensServico", _ordensServico);
            }

            // The sync time and both tokens go to the "Preferences" shared preferences that the
            // constructor reads. Commit writes to disk before returning.
            if ((types & DataTypes.DataHoraUltimaSincronia) == DataTypes.DataHoraUltimaSincronia)
            {
                var editor = Application.Context.GetSharedPreferences("Preferences", FileCreationMode.Private).Edit();
                editor.PutDateTime("dataHoraUltimaSincronia", _dataHoraUltimaSincronia);
                editor.Commit();
            }
            
            if ((types & DataTypes.DadosFuncionario) == DataTypes.DadosFuncionario)
            {
                ObjectStorage.Save("DadosFuncionario", _dadosFuncionario);
            }

            if ((types & DataTypes.Token) == DataTypes.Token)
            {
                var editor = Application.Context.GetSharedPreferences("Preferences", FileCreationMode.Private).Edit();
                editor.PutString("token", _token);
                editor.Commit();
            }

            if ((types & DataTypes.TokenGCM) == DataTypes.TokenGCM)
            {
                var editor = Application.Context.GetSharedPreferences("Preferences", FileCreationMode.Private).Edit();
                editor.PutString("tokenGCM", _tokenGCM);
                editor.Commit();
            }

            if ((types & DataTypes.GrupoOcorrenciasExecucao) == DataTypes.GrupoOcorrenciasExecucao)
            {
                ObjectStorage.Save("GrupoOcorrenciasExecucao", _gruposOcorrenciaExecucao);
            }
            
            if ((types & DataTypes.OcorrenciasExecucao) == DataTypes.OcorrenciasExecucao)
            {
                ObjectStorage.Save("OcorrenciasExecucao", _ocorrenciasExecucao);
            }

            if ((types & DataTypes.RegistrosOcorrencia) == DataTypes.RegistrosOcorrencia)
            {
                ObjectStorage.Save("RegistrosOcorrencia", _registrosOcorrencia);
            }

            if ((types & DataTypes.FotoRegistroOcorrencia) == DataTypes.FotoRegistroOcorrencia)
            {
                ObjectStorage.Save("FotoRegistroOcorrencia", _fotosRegistroOcorrencia);
            }
        }

        /// <summary>
        /// Turns a removal lambda into an IDisposable, so a subscriber can unsubscribe with a using
        /// block or by calling Dispose.
        /// </summary>
        private class ObserveDispose : IDisposable
        {
            private readonly Action _disposeAction;

            public ObserveDispose(Action disposeAction)
            {
                _disposeAction = disposeAction;
            }

            public void Dispose()
            {
                _disposeAction();
            }
        }

        public IDisposable ObserveChanges(Action observer)
        {
            _changeObservers.Add(observer);

            return new ObserveDispose(() => _changeObservers.Remove(observer));
        }

        public IDisposable ObserveInvalidToken(Action observer)
        {
            _invalidTokenObservers.Add(observer);

            return new ObserveDispose(() => _invalidTokenObservers.Remove(observer));
        }

        /// <summary>
        /// Iterates a copy, so an observer that disposes its own subscription while being called
        /// does not change the list being walked.
        /// </summary>
        public void NotifyChanges()
        {
            foreach (var observer in _changeObservers.ToArray())
            {
                observer();
            }
        }

        public void NotifyInvalidToken()
        {
            foreach (var observer in _invalidTokenObservers.ToArray())
            {
                observer();
            }
        }

        /// <summary>
        /// Picks the first pack awaiting acceptance, or else the first standalone order, and opens
        /// its screen unless that item is already the open one. The back stack is rebuilt so Back
        /// leads through the main and service order screens.
        /// </summary>
        public void ProcessarPendencias()
        {
            // The cast to object lets the ?? combine a Pack with an OrdemServico; the type tests
            // below then choose which screen to open.
            var aberto = _packs.FirstOrDefault(p => p.AceitePendente()) ??
                         (object)_ordensServico.FirstOrDefault(os => os.AceitePendente());

            Intent intent = null;

            if (aberto is Pack pack)
            {
                if (PackActivity.IdAberto != pack.GlobalId)
                {
                    intent = new Intent(Application.Context, typeof(PackActivity));
                    intent.PutExtra("packId", pack.GlobalId);
                }
            }
            else if (aberto is OrdemServico ordemServico)
            {
                if (OrdemServicoActivity.IdAberto != ordemServico.GlobalId)
                {
                    intent = new Intent(Application.Context, typeof(OrdemServicoActivity));
                    intent.PutExtra("ordemServicoId", ordemServico.GlobalId);
                }
            }

            if (intent != null)
            {
                TaskStackBuilder
                    .Create(Application.Context)
                    .AddNextIntent(new Intent(Application.Context, typeof(MainActivity)).AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask))
                    .AddNextIntent(new Intent(Application.Context, typeof(OrdensServicoActivity)))
                    .AddNextIntent(new Intent(Application.Context, typeof(PackActivity)))
                    .AddNextIntent(intent)
                    .StartActivities();
            }
        }

        /// <summary>
        /// Shared by every Sincronizar call made before a worker picks it up; all of those callers
        /// get the same Task and therefore the same result or exception.
        /// </summary>
        private TaskCompletionSource<SincronizarResponse> _pendingSync;

        private bool _sincroniaCompleta = false;

        private string _codigoBarrasAdicionar;

        private readonly object _pendingSyncLock = new object();

        private readonly SemaphoreSlim _sincronizarSemaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Debounces syncs. Example: A(complete, 1000 ms) at t=0 and B(light, 500 ms) at t=100
        /// share one source; B's worker wakes at 600, runs one complete sync and finishes both
        /// tasks; A's worker at 1000 finds no source and does nothing, unless another call has
        /// queued one by then.
        /// </summary>
        public Task Sincronizar(bool completa = true, int delayMs = 0, string codigoBarrasAdicionar = null)
        {
            TaskCompletionSource<SincronizarResponse> pendingSync;
            lock (_pendingSyncLock)
            {
                pendingSync = _pendingSync ??= new TaskCompletionSource<SincronizarResponse>();

                // The flag is sticky until a worker consumes it: if any queued call asked for a
                // complete sync, the merged round trip is complete even when later calls pass
                // false; a barcode likewise goes with the batch whichever worker sends it.
                _sincroniaCompleta |= completa;
                _codigoBarrasAdicionar = codigoBarrasAdicionar ?? _codigoBarrasAdicionar;
            }

            Task.Run(async () =>
            {
                // The delay gives later calls time to join the same pending source before a worker
                // claims it.
                await Task.Delay(delayMs);

                // The semaphore allows one round trip at a time, so a call made during a sync
                // waits and is sent in the next one.
                await _sincronizarSemaphore.WaitAsync();
                try
                {
                    if (_pendingSync != null)
                    {
                        TaskCompletionSource<SincronizarResponse> localPendingSync;
                        bool completaLocal;
                        string codigoBarrasLocal;
                        lock (_pendingSyncLock)
                        {
                            // Claiming the source and the options under the lock, and clearing
                            // them, means calls arriving from now on start a new batch instead of
                            // joining this one.
                            localPendingSync = _pendingSync;
                            _pendingSync = null;

                            completaLocal = _sincroniaCompleta;
                            _sincroniaCompleta = false;
                            codigoBarrasLocal = _codigoBarrasAdicionar;
                            _codigoBarrasAdicionar = null;
                        }
                        try
                        {
                            // A failure becomes the task's exception, so every caller awaiting
                            // this batch observes it; callers that do not await are unaffected.
                            localPendingSync.SetResult(await SincronizarInternal(completaLocal, codigoBarrasLocal));
                        }
                        catch (Exception ex)
                        {
                            localPendingSync.SetException(ex);
                        }
                    }
                }
                finally
                {
                    _sincronizarSemaphore.Release();
                }
            });

            return pendingSync.Task;
        }

        /// <summary>
        /// Sends pending data and, when completa is true, asks the server to include employee data,
        /// orders, periods and occurrences. The Result fields used below are replaced only when the
        /// server returns them non-null.
        /// </summary>
        private async Task<SincronizarResponse> SincronizarInternal(bool completa, string codigoBarrasAdicionar = null)
        {
            try
            {
                // The snapshot covers every change, local ones included. Only non-local ones are
                // sent, but all of them are removed after success, so a local change is dropped
                // without ever being sent.
                List<MobileChange> changesProcessados;
                lock (_changes)
                    changesProcessados = new List<MobileChange>(Changes);
                var changesEnviados =
                    changesProcessados.Where(c => !c.Local).ToList();
                List<Localizacao> localizacoesEnviadas;
                lock (_localizacoes)
                    localizacoesEnviadas = new List<Localizacao>(_localizacoes);
                // Only pending periods and records are sent; the same objects are unflagged after
                // the call, so edits that replace a period while the call is in flight stay
                // pending.
                var periodosPontoEnviados =
                    _periodosPonto.Values.Where(r => r.EnvioPendente).ToList();
                var registrosOcorrenciasEnviados =
                    _registrosOcorrencia.Where(h => h.EnvioPendente).ToList();

                var result = await RemoteService.Sincronizar(new SincronizarRequest
                {
                    DataHora = DateTime.Now,
                    TokenGCM = TokenGCM,
                    Changes = changesEnviados,
                    Localizacoes = localizacoesEnviadas,
                    PeriodosPonto = periodosPontoEnviados,
                    RegistrosOcorrencia = registrosOcorrenciasEnviados,
                    IncluirDadosFuncionario = completa,
                    IncluirOrdensServico = completa,
                    IncluirPeriodosPonto = completa,
                    IncluirOcorrenciasExecucao = completa,
                    PercentualBateria = (byte) (Battery.ChargeLevel * 100),
                    CodigoBarrasAdicionar = codigoBarrasAdicionar,
                });

                // Remover alterações processadas
                lock (_changes)
                {
                    // Removes only what was in the snapshot; changes and locations added while the
                    // request was in flight stay queued for the next sync.
                    foreach (var change in changesProcessados)
                    {
                        _changes.Remove(change);
                    }
                }

                // Remover localizações enviados
                lock (_localizacoes)
                {
                    foreach (var localizacao in localizacoesEnviadas)
                    {
                        _localizacoes.Remove(localizacao);
                    }
                }

                foreach (var periodoPonto in periodosPontoEnviados)
                {
                    periodoPonto.EnvioPendente = false;
                }

                foreach (var registroOcorrencia in registrosOcorrenciasEnviados)
                {
                    registroOcorrencia.EnvioPendente = false;
                }

                // Set only after the server call returns, so a failed attempt keeps the previous
                // time.
                _dataHoraUltimaSincronia = DateTime.Now;

                var dataTypesToSave = DataTypes.Changes | DataTypes.Localizacoes | DataTypes.PeriodosPonto |
                    DataTypes.RegistrosOcorrencia | DataTypes.DataHoraUltimaSincronia;

                if (result.DadosFuncionario != null)
                {
                    _dadosFuncionario = result.DadosFuncionario;
                    dataTypesToSave |= DataTypes.DadosFuncionario;
                }

                if (result.Packs != null)
                {
                    _packs = result.Packs;
                    dataTypesToSave |= DataTypes.Packs;
                }

                if (result.OrdensServico != null)
                {
                    _ordensServico = result.OrdensServico;
                    dataTypesToSave |= DataTypes.OrdensServico;
                }

                if (result.PeriodosPonto != null)
                {
                    // Items still pending come first, so GroupBy's First keeps the local version
                    // when the server returns the same UniqueId. Example: a local pending period X
                    // plus the server's X keeps the local one, and the server's other periods are
                    // added.
                    _periodosPonto = _periodosPonto.Values.Where(p => p.EnvioPendente).Concat(result.PeriodosPonto)
                        .GroupBy(p => p.UniqueId)
                        .ToDictionary(g => g.Key, g => g.First());

                    dataTypesToSave |= DataTypes.PeriodosPonto;
                }

                if (result.GruposOcorrenciaExecucao != null)
                {
                    _gruposOcorrenciaExecucao = result.GruposOcorrenciaExecucao;
                    dataTypesToSave |= DataTypes.GrupoOcorrenciasExecucao;
                }

                if (result.OcorrenciasExecucao != null)
                {
                    _ocorrenciasExecucao = result.OcorrenciasExecucao;
                    dataTypesToSave |= DataTypes.OcorrenciasExecucao;
                }

                if (result.RegistrosOcorrencia != null)
                {
                    // Same merge rule as for periods: local pending records win over server copies
                    // with the same UUID, and records no longer pending are replaced by the
                    // server's list.
                    _registrosOcorrencia = _registrosOcorrencia.Where(r => r.EnvioPendente).Concat(result.RegistrosOcorrencia)
                        .GroupBy(r => r.UUID)
                        .Select(g => g.First())
                        .ToList();

                    dataTypesToSave |= DataTypes.RegistrosOcorrencia;
                }

                if (result.FotosRegistroOcorrencia != null)
                {
                    _fotosRegistroOcorrencia = _fotosRegistroOcorrencia.Where(f => f.EnvioPendente).Concat(result.FotosRegistroOcorrencia)
                        .GroupBy(f => f.UUID)
                        .Select(g => g.First())
                        .ToList();

                    dataTypesToSave |= DataTypes.FotoRegistroOcorrencia;
                }

                // A single save covers the sent queues, the sync time and every slice the server
                // returned.
                SaveData(dataTypesToSave);

                // Photo files are uploaded only on Wi-Fi; otherwise they stay pending and are
                // tried again on a later sync.
                if (ConnectivityHelper.IsConnectedToWifi())
                {
                    // Copied to an array because the loop replaces entries in the list it came
                    // from.
                    var fotosEnviadas = _fotosRegistroOcorrencia.Where(f => f.EnvioPendente).ToArray();
                    foreach ( var foto in fotosEnviadas)
                    {
                        byte[] bytes = File.ReadAllBytes(foto.FilePath);
                        var fotoAdicionada = await RemoteService.AdicionarFotoRegistroOcorrencia(
                            foto.RegistroOcorrenciaUUID, foto.UUID, bytes, foto.FilePath);
                        // Each uploaded photo is swapped for the record the server returned, which
                        // takes its place in the list.
                        _fotosRegistroOcorrencia.Remove(foto);
                        _fotosRegistroOcorrencia.Add(fotoAdicionada);
                    }
                    SaveData(DataTypes.FotoRegistroOcorrencia);

                    // remover aquivos de fotos
                    foreach ( var foto in fotosEnviadas)
                    {
                        // Files are deleted only after the updated list has been saved.
                        File.Delete(foto.FilePath);
                    }
                }

                // Observers and the acceptance check run only after a successful sync and its
                // saves.
                NotifyChanges();

                ProcessarPendencias();

                return result;
            }
            catch (Exception e)
            {
                // An invalid token clears the stored token, tells observers and sends the user to
                // login with a fresh task stack; other failures only show a toast.
                if (e is TokenInvalidoException)
                {
                    Token = null;
                    NotifyInvalidToken();
                    // Toasts and starting activities must happen on the UI thread, while this code
                    // runs on a worker from Task.Run.
                    ThreadHelper.RunOnUIThread(() =>
                    {
                        Toast.MakeText(Application.Context, "Autenticação expirada", ToastLength.Short).Show();

                        var intent = new Intent(Application.Context, typeof(Login1Activity));
                        intent.AddFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);

                        Application.Context.StartActivity(intent);
                    });
                }
                else
                {
                    ThreadHelper.RunOnUIThread(() =>
                    {
                        Toast.MakeText(Application.Context, "Falha ao sincronizar", ToastLength.Short).Show();
                    });
                }

                // Rethrowing passes the failure to Sincronizar's worker, which sets it as the
                // exception on the shared task.
                throw;
            }
        }
    }
}
