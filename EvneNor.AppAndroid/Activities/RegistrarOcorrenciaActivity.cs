/*
 * Records one execution occurrence for a stage of a service order. OnCreate loads the pack, order,
 * stage and occurrence from the intent's ids and wires the buttons. The user fills in only the
 * fields the occurrence defines: receiver name and document, notes, a signature drawn in
 * AssinaturaActivity, and up to two camera photos. AtualizarView is the one place that syncs
 * widget visibility with the current state, and it runs after every change and after restore.
 * Saving validates, then stores a RegistroOcorrencia plus its photos, linked by a shared UUID.
 * When a sequential order's stage is concluded, saving may also offer to start the next stage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Components;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Graphics;
using EvneNor.AppAndroid.Helpers;
using EvneNor.Domain;
using EvneNor.Mobile.Contract.TransferObjects;
using Google.Android.Material.TextField;
using static Android.Provider.MediaStore;
using File = Java.IO.File;

namespace EvneNor.AppAndroid.Activities
{
    [Activity(Label = "Registrar ocorrência", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class RegistrarOcorrenciaActivity : BaseActivity
    {
        /// <summary>
        /// Request codes passed to StartActivityForResult and matched in OnActivityResult, so the
        /// two values must stay distinct.
        /// </summary>
        const int EditarAssinatura = 1;
        const int TirarFoto = 2;

        #region Widgets

        [FindView(Resource.Id.recebedorNomeLayout)]
        readonly TextInputLayout _recebedorNomeLayout;

        [FindView(Resource.Id.recebedorDocumentoLayout)]
        readonly TextInputLayout _recebedorDocumentoLayout;

        [FindView(Resource.Id.observacoesLayout)]
        readonly TextInputLayout _observacoesLayout;

        [FindView(Resource.Id.assinaturaLayout)]
        readonly View _assinaturaLayout;

        [FindView(Resource.Id.fotosLayout)]
        readonly View _fotosLayout;

        [FindView(Resource.Id.recebedorNomeEditText)]
        readonly TextInputEditText _recebedorNomeEditText;

        [FindView(Resource.Id.recebedorDocumentoEditText)]
        readonly TextInputEditText _recebedorDocumentoEditText;

        [FindView(Resource.Id.observacoesEditText)]
        readonly TextInputEditText _observacoesEditText;

        [FindView(Resource.Id.assinaturaError)]
        readonly TextView _assinaturaError;

        [FindView(Resource.Id.fotoError)]
        readonly TextView _fotoError;

        [FindView(Resource.Id.assinaturaView)]
        readonly AssinaturaView _assinaturaView;

        [FindView(Resource.Id.fotosGrid)]
        readonly RecyclerView _fotosGrid;

        [FindView(Resource.Id.adicionarAssinaturaButton)]
        readonly Button _adicionarAssinaturaButton;

        [FindView(Resource.Id.editarAssinaturaButton)]
        readonly Button _editarAssinaturaButton;

        [FindView(Resource.Id.removerAssinaturaButton)]
        readonly Button _removerAssinaturaButton;

        [FindView(Resource.Id.adicionarFotoButton)]
        readonly Button _adicionarFotoButton;

        [FindView(Resource.Id.salvarButton)]
        readonly Button _salvarButton;

        [FindView(Resource.Id.cancelarButton)]
        readonly Button _cancelarButton;

        #endregion

        /// <summary>
        /// Photos taken so far, already resized and stored on disk. The long-press index from the
        /// grid is used directly as an index into this list, so the grid must keep the list's
        /// order.
        /// </summary>
        [PersistState]
        List<FotoRegistroOcorrencia> _fotos;

        /// <summary>
        /// Absolute path of the temporary file the camera app writes into. It is set before the
        /// camera is launched and read back in OnActivityResult, which may run after the screen was
        /// recreated; that is why it is a persisted field.
        /// </summary>
        [PersistState]
        string _capturedImageFile;

        /// <summary>
        /// Set once the occurrence is saved, and persisted so a recreated screen does not save it
        /// again.
        /// </summary>
        [PersistState]
        bool _salvo;

        /// <summary>
        /// Filled in OnCreate from the ids carried by the intent; the rest of the screen reads
        /// them.
        /// </summary>
        Pack Pack { get; set; }
        OrdemServico OrdemServico { get; set; }
        Etapa Etapa { get; set; }
        OcorrenciaExecucao Ocorrencia { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.RegistrarOcorrencia);

            var packGlobalId = Intent.GetStringExtra("packGlobalId");
            var ordemServicoGlobalId = Intent.GetStringExtra("ordemServicoGlobalId");

            (Pack, OrdemServico) = DataContext.Current.ObterOrdemServicoPorId(packGlobalId, ordemServicoGlobalId);

            var etapaGlobalId = Intent.GetStringExtra("etapaGlobalId");
            Etapa = OrdemServico.Etapas.FirstOrDefault(e => e.GlobalId == etapaGlobalId);

            // Defaults to 0 when the extra is absent.
            var novaOcorrenciaId = Intent.GetIntExtra("novaOcorrenciaId", 0);
            Ocorrencia = DataContext.Current.ObterOcorrenciaPorId(novaOcorrenciaId);

            // The list is only created when it is still null, so a list that is already present
            // keeps its photos.
            if (_fotos == null)
                _fotos = new List<FotoRegistroOcorrencia>();

            _fotosGrid.SetLayoutManager(new GridLayoutManager(this, 2));
            // A long press on a photo tile opens a one-item popup. Choosing Remover drops the
            // photo from _fotos, deletes its file and redraws the grid.
            _fotosGrid.AddOnItemTouchListener(new RecyclerItemTouchListener(this, _fotosGrid)
            {
                OnLongPressItem = (view, index) =>
                {
                    view.PerformHapticFeedback(FeedbackConstants.LongPress);

                    var popupMenu = new PopupMenu(this, view, GravityFlags.Center);
                    var removerItem = popupMenu.Menu.Add("Remover");

                    popupMenu.MenuItemClick += (sender, e) =>
                    {
                        if (e.Item == removerItem)
                        {
                            // ElementAtOrDefault returns null for an index outside the list, and
                            // then nothing is removed or deleted.
                            var arquivo = _fotos.ElementAtOrDefault(index);

                            if (arquivo != null)
                            {
                                _fotos.Remove(arquivo);
                                new File(arquivo.FilePath).Delete();
                                AtualizarView();
                            }
                            // Only the remove item is marked as handled.
                            e.Handled = true;
                        }
                    };

                    popupMenu.Show();
                }
            });
            // Two columns with 10dp spacing converted to pixels. The count must match the 2 given
            // to GridLayoutManager above.
            _fotosGrid.AddItemDecoration(new GridSpacingItemDecoration(2, 10f.DpToPixelInt(), false));

            _adicionarAssinaturaButton.Click += (o, e) =>
            {
                var intent = new Intent(this, typeof(AssinaturaActivity));
                StartActivityForResult(intent, EditarAssinatura);
            };

            _editarAssinaturaButton.Click += (o, e) =>
            {
                // Editing sends the current signature serialized so AssinaturaActivity starts from
                // it; the add button sends no extra.
                var intent = new Intent(this, typeof(AssinaturaActivity));
                intent.PutExtra("assinatura", _assinaturaView.Path?.Serialize());
                StartActivityForResult(intent, EditarAssinatura);
            };

            _removerAssinaturaButton.Click += (o, e) =>
            {
                // A null path makes assinaturaIsEmpty true in AtualizarView, which hides the
                // signature view and shows the add button again.
                _assinaturaView.Path = null;
                AtualizarView();
            };

            _adicionarFotoButton.Click += (o, e) =>
            {
                // The camera app receives a FileProvider content URI instead of the raw path. The
                // authority built from PackageName must match the provider the app declares.
                var image = StorageHelper.CreateTempImageFile(this);
                _capturedImageFile = image.AbsolutePath;

                var imageUri = FileProvider.GetUriForFile(this, $"{PackageName}.fileprovider", image);

                var takePictureIntent = new Intent(ActionImageCapture);
                takePictureIntent.PutExtra(ExtraOutput, imageUri);
                StartActivityForResult(takePictureIntent, TirarFoto);
            };

            _salvarButton.Click += (o, e) =>
            {
                if (Validate())
                {
                    // The flag is set before anything is stored, so the automatic save in
                    // AtualizarView cannot run a second time.
                    _salvo = true;

                    // The location may be null; latitude and longitude are then stored as null.
                    var lastLocation = LocationHelper.GetLastKnownLocation();

                    // The same UUID is written into each photo below, which links the photos to
                    // this record.
                    var uuid = Guid.NewGuid();
                    var registroOcorrencia = new RegistroOcorrencia
                    {
                        UUID = uuid,
                        ExecucaoGlobalId = Etapa.GlobalId,
                        DataHora = DateTime.Now,
                        OcorrenciaId = Ocorrencia.Id,
                        RecebedorNome = _recebedorNomeEditText.Text,
                        RecebedorDocumento = _recebedorDocumentoEditText.Text,
                        Observacoes = _observacoesEditText.Text,
                        RecebedorAssinatura = _assinaturaView.Path?.Serialize(),
                        Latitude = lastLocation?.Latitude,
                        Longitude = lastLocation?.Longitude
                    };

                    DataContext.Current.RegistrarOcorrencia(registroOcorrencia);

                    foreach (var foto in _fotos)
                    {
                        foto.RegistroOcorrenciaUUID = uuid;
                        DataContext.Current.AdicionarFotoRegistroOcorrencia(foto);
                    }

                    // The stage's status changes only when the occurrence defines a new situation;
                    // otherwise it is left as it was.
                    if (Ocorrencia.NovaSituacao != null)
                    {
                        DataContext.Current.SetValue(Etapa, e => e.Situacao, Ocorrencia.NovaSituacao.Value);
                    }

                    DataContext.Current.NotifyChanges();
                    // The caller gets Ok before the screen closes. The cancel path instead returns
                    // Canceled.
                    SetResult(Result.Ok);

                    Toast.MakeText(Android.App.Application.Context, "Ocorrência adicionada", ToastLength.Short).Show();

                    // When the next-stage dialog is shown, closing is left to its buttons;
                    // otherwise the screen finishes right after saving.
                    bool navegarParaOutraTela = false;

                    // Only a Concluida result in a Sequencial order can lead to the next stage.
                    // Nothing is offered when the next sequential stage is still the current one
                    // or when there is none.
                    if (Ocorrencia.NovaSituacao == SituacaoEtapa.Concluida && OrdemServico.Tipo == TipoOrdemServico.Sequencial)
                    {
                        var proximaEtapa = OrdemServico.ObterProximaEtapaSequencial();

                        if (proximaEtapa != null && proximaEtapa != Etapa)
                        {
                            // Item2 of each tuple is the occurrence. The first applicable one of
                            // system kind Iniciada is the one used to start the next stage.
                            var ocorrenciaIniciada = OrdemServico.ObterOcorrenciasAplicaveisOrdenadas(proximaEtapa).Select(g => g.Item2)
                                .FirstOrDefault(o => o.OcorrenciaSistema == OcorrenciaSistema.Iniciada);

                            if (ocorrenciaIniciada != null)
                            {
                                navegarParaOutraTela = true;

                                // The dialog cannot be dismissed, so the user has to choose. Sim
                                // records a start occurrence for the next stage with no receiver
                                // data, using the location read for this save, and applies its new
                                // situation if it has one. Both buttons finish the screen.
                                new AlertDialog.Builder(this)
                                    .SetTitle("Iniciar próxima etapa")
                                    .SetMessage("Deseja iniciar a próxima etapa?")
                                    .SetPositiveButton("Sim", (o, e) =>
                                    {
                                        var registroOcorrenciaProximaEtapa = new RegistroOcorrencia
                                        {
                                            UUID = Guid.NewGuid(),
                                            ExecucaoGlobalId = proximaEtapa.GlobalId,
                                            DataHora = DateTime.Now,
                                            OcorrenciaId = ocorrenciaIniciada.Id,
                                            Latitude = lastLocation?.Latitude,
                                            Longitude = lastLocation?.Longitude
                                        };

                                        DataContext.Current.RegistrarOcorrencia(registroOcorrenciaProximaEtapa);

                                        if (ocorrenciaIniciada.NovaSituacao != null)
                                        {
                                            DataContext.Current.SetValue(proximaEtapa, e => e.Situacao, ocorrenciaIniciada.NovaSituacao.Value);
                                        }

                                        DataContext.Current.NotifyChanges();
                                        Finish();
                                    })
                                    .SetNegativeButton("Não", (o2, e2) =>
                                    {
                                        Finish();
                                    })
                                    .SetCancelable(false)
                                    .Show();
                            }
                        }
                    }

                    if (!navegarParaOutraTela)
                        Finish();
                }
            };

            // The incoming extras are copied into the result, so the caller gets back the same ids
            // it sent.
            _cancelarButton.Click += (o, e) =>
            {
                var data = new Intent();
                data.PutExtras(Intent);
                SetResult(Result.Canceled, data);
                Finish();
            };

            AtualizarView();
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
            // The view is redrawn for the restored state, including the photo list and signature.
            AtualizarView();
        }

        /// <summary>
        /// Derives every section's visibility from Ocorrencia.Campos, the signature and _fotos. It
        /// may also trigger the save itself for occurrences that have no fields.
        /// </summary>
        void AtualizarView()
        {
            Title = Ocorrencia.Nome;

            // An occurrence with no fields has nothing to fill in, so it is saved at once, and
            // only once though AtualizarView also runs after restore and after each change.
            if (Ocorrencia.Campos.Count == 0 && !_salvo)
                _salvarButton.CallOnClick();

            // Each input section is shown only when its key is present in Campos; showing does not
            // mean the field is required, which Validate checks separately.
            _recebedorNomeLayout.Visibility = Ocorrencia.Campos.ContainsKey(CampoRegistroOcorrencia.RecebedorNome)
                ? ViewStates.Visible
                : ViewStates.Gone;

            _recebedorDocumentoLayout.Visibility = Ocorrencia.Campos.ContainsKey(CampoRegistroOcorrencia.RecebedorDocumento)
                ? ViewStates.Visible
                : ViewStates.Gone;

            _observacoesLayout.Visibility = Ocorrencia.Campos.ContainsKey(CampoRegistroOcorrencia.Observacoes)
                ? ViewStates.Visible
                : ViewStates.Gone;

            _assinaturaLayout.Visibility = Ocorrencia.Campos.ContainsKey(CampoRegistroOcorrencia.RecebedorAssinatura)
                ? ViewStates.Visible
                : ViewStates.Gone;

            // The signature counts as empty when Path is null (the null-conditional yields null)
            // or when it serializes to an empty string. That one flag drives the four widgets
            // below.
            var assinaturaIsEmpty = string.IsNullOrEmpty(_assinaturaView.Path?.Serialize());

            _assinaturaView.Visibility = assinaturaIsEmpty ? ViewStates.Gone : ViewStates.Visible;
            _adicionarAssinaturaButton.Visibility = assinaturaIsEmpty ? ViewStates.Visible : ViewStates.Gone;
            _editarAssinaturaButton.Visibility = assinaturaIsEmpty ? ViewStates.Gone : ViewStates.Visible;
            _removerAssinaturaButton.Visibility = assinaturaIsEmpty ? ViewStates.Gone : ViewStates.Visible;

            _fotosLayout.Visibility = Ocorrencia.Campos.ContainsKey(CampoRegistroOcorrencia.Foto)
                ? ViewStates.Visible
                : ViewStates.Gone;

            // The whole grid data source is rebuilt from _fotos on every call, so adds and
            // removals show at once.
            var dataSource = _fotos.Select(f => RecyclerView<FotoRegistroOcorrencia, ViewHolders.FotoGridViewHolder>.With(f)).ToArray();
            _fotosGrid.SetRecyclerItems(dataSource);

            // At most two photos can be taken. With Count 2 the add button is Gone; after one is
            // removed Count is 1 and it is Visible again.
            _adicionarFotoButton.Visibility = _fotos.Count < 2 ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Every field is checked without stopping at the first failure, so all errors show
        /// together and errors from an earlier attempt are cleared on fields that now pass.
        /// </summary>
        bool Validate()
        {
            var isValid = true;

            // Receiver name, document and signature are required only when the occurrence requires
            // them and the order also has ExigirAssinatura set. Notes and photos depend on the
            // occurrence alone.
            if (Ocorrencia.CampoEhRequerido(CampoRegistroOcorrencia.RecebedorNome) && OrdemServico.ExigirAssinatura && string.IsNullOrWhiteSpace(_recebedorNomeEditText.Text))
            {
                _recebedorNomeLayout.Error = "Campo obrigatório";
                isValid = false;
            }
            else
            {
                _recebedorNomeLayout.Error = null;
            }

            if (Ocorrencia.CampoEhRequerido(CampoRegistroOcorrencia.RecebedorDocumento) && OrdemServico.ExigirAssinatura && string.IsNullOrWhiteSpace(_recebedorDocumentoEditText.Text))
            {
                _recebedorDocumentoLayout.Error = "Campo obrigatório";
                isValid = false;
            }
            else
            {
                _recebedorDocumentoLayout.Error = null;
            }

            if (Ocorrencia.CampoEhRequerido(CampoRegistroOcorrencia.Observacoes) && string.IsNullOrWhiteSpace(_observacoesEditText.Text))
            {
                _observacoesLayout.Error = "Campo obrigatório";
                isValid = false;
            }
            else
            {
                _observacoesLayout.Error = null;
            }

            // The signature and photo errors go to separate TextViews, because those sections have
            // no TextInputLayout.
            if (Ocorrencia.CampoEhRequerido(CampoRegistroOcorrencia.RecebedorAssinatura) && OrdemServico.ExigirAssinatura && string.IsNullOrEmpty(_assinaturaView.Path?.Serialize()))
            {
                _assinaturaError.Text = "Campo obrigatório";
                _assinaturaError.Visibility = ViewStates.Visible;
                isValid = false;
            }
            else
            {
                _assinaturaError.Visibility = ViewStates.Gone;
            }

            if (Ocorrencia.CampoEhRequerido(CampoRegistroOcorrencia.Foto) && _fotos.Count == 0)
            {
                _fotoError.Text = "Campo obrigatório";
                _fotoError.Visibility = ViewStates.Visible;
                isValid = false;
            }
            else
            {
                _fotoError.Visibility = ViewStates.Gone;
            }

            return isValid;
        }

        /// <summary>
        /// Because the method is async void, it returns to Android at the await. The photo is added
        /// and the view redrawn only after resizing completes.
        /// </summary>
        protected override async void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            switch (requestCode)
            {
                case EditarAssinatura:
                    if (resultCode == Result.Ok)
                    {
                        // The returned signature replaces the current one, whether it was added or
                        // edited.
                        _assinaturaView.Path = new SVGPath(data.GetStringExtra("assinatura"));
                        AtualizarView();
                    }
                    break;

                case TirarFoto:
                    if (resultCode == Result.Ok)
                    {
                        // The persisted path identifies the full-size capture, even if the screen
                        // was recreated while the camera was open.
                        var capturedImageFile = new File(_capturedImageFile);

                        var uuid = Guid.NewGuid();
                        // The resized copy is named after a new UUID, and that same UUID becomes
                        // the photo's UUID. It is scaled down with the limit of 2048 passed to
                        // ImageResizer.
                        var resizedImage = StorageHelper.CreateImageFile(this, $"{uuid}.jpg");
                        await ImageResizer.ScaleDown(capturedImageFile, resizedImage, 2048);
                        // The temporary capture is deleted only after the resized copy exists. The
                        // path is cleared so the cancel branch never deletes it again.
                        capturedImageFile.Delete();
                        _capturedImageFile = null;

                        // New photos start with EnvioPendente set and get their record UUID only
                        // when the occurrence is saved.
                        _fotos.Add(new FotoRegistroOcorrencia
                        {
                            UUID = uuid,
                            FilePath = resizedImage.AbsolutePath,
                            EnvioPendente = true
                        });
                        AtualizarView();
                    }
                    else if (_capturedImageFile != null)
                    {
                        // Cancelling the camera leaves the empty temporary file behind otherwise.
                        new File(_capturedImageFile).Delete();
                        _capturedImageFile = null;
                    }
                    break;
            }
        }
    }
}
