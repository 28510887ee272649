/*
 * Shows one record photo in a grid cell and reacts to taps. Binding first tries to load the image
 * without the network, and a failed load swaps the loading indicator for a download indicator. A
 * tap while loading is ignored. A tap in the download state retries the load with network access.
 * Any other tap fetches the image file and hands it to another app to view.
 */
using System;
using Android.Views;
using AndroidX.Core.Content;
using Bumptech.Glide;
using Bumptech.Glide.Load.Engine;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Helpers;
using EvneNor.Mobile.Contract.TransferObjects;

namespace EvneNor.AppAndroid.ViewHolders;

public class FotoGridViewHolder : RecyclerView<FotoRegistroOcorrencia, FotoGridViewHolder>, IRecyclerView
{
    [FindView(Resource.Id.loading)]
    private readonly View _loading;

    [FindView(Resource.Id.download)]
    private readonly View _download;

    [FindView(Resource.Id.imageView)]
    private readonly ImageView _imageView;

    public static new int ViewResourceId => Resource.Layout.fotoGridViewHolder;
    public static new BoundRecyclerViewHolder Create(View view)
    {
        return new FotoGridViewHolder(view);
    }

    public FotoGridViewHolder(View view) : base(view)
    {
        view.Click += View_Click;
    }

    /// <summary>
    /// The branch taken depends on the indicator state that LoadImage left behind, so the
    /// visibility of _loading and _download also serves as the cell's load state.
    /// </summary>
    private void View_Click(object sender, EventArgs e)
    {
        if (_loading.Visibility == ViewStates.Visible)
        {
            // Não faz nada enquanto carrega
            return;
        }

        if (_download.Visibility == ViewStates.Visible)
        {
            LoadImage(onlyLocal: false);
        }
        else
        {
            // Abre a foto em outro app
            Task.Run(() =>
            {
                // Photos still pending upload are read from their local path. Others use a
                // custom-scheme URL built from the record and photo UUIDs, the same rule LoadImage
                // follows.
                var url = Data.EnvioPendente
                    ? "file://" + Data.FilePath
                    : $"carbono-api://registro-ocorrencia/{Data.RegistroOcorrenciaUUID}/fotos/{Data.UUID}/file";

                // DiskCacheStrategy.Data keeps the source data, so the viewer gets the source
                // image rather than a resized copy.
                var file = (Glide.With(ItemView.Context!)
                    .DownloadOnly()
                    .Load(url)
                    .SetDiskCacheStrategy(DiskCacheStrategy.Data)
                    .Submit()
                    .Get() as Java.IO.File)!;

                // This authority must match the one declared for the app's FileProvider, or
                // GetUriForFile throws.
                var uri = FileProvider.GetUriForFile(
                    ItemView.Context,
                    ItemView.Context.PackageName! + ".fileprovider",
                    file
                );

                var intent = new Android.Content.Intent();
                intent.SetAction(Android.Content.Intent.ActionView);
                intent.SetDataAndType(uri, "image/*");
                // This lets the receiving app read the content URI.
                intent.SetFlags(Android.Content.ActivityFlags.GrantReadUriPermission);
                ItemView.Context.StartActivity(intent);
            });
        }
    }

    protected override async void UpdateView()
    {
        LoadImage(onlyLocal: true);
    }

    private async void LoadImage(bool onlyLocal)
    {
        // Each attempt starts from the same state, so a retry looks like a first bind.
        _loading.Visibility = ViewStates.Visible;
        _download.Visibility = ViewStates.Gone;

        var url = Data.EnvioPendente
            ? "file://" + Data.FilePath
            : $"carbono-api://registro-ocorrencia/{Data.RegistroOcorrenciaUUID}/fotos/{Data.UUID}/file";

        // Cache-only is used only for uploaded photos on bind. EnvioPendente false with onlyLocal
        // true gives true, so a cache miss lands in onLoadFailed. A retry passes onlyLocal false.
        Glide.With(ItemView.Context!)
            .Load(url)
            .SetDiskCacheStrategy(DiskCacheStrategy.All)
            .SetOnlyRetrieveFromCache(!Data.EnvioPendente && onlyLocal)
            .CenterCrop()
            .Listener(new GlideRequestListener(
                onReady: (resource, model, target, dataSource, isFirstResource) =>
                {
                    _loading.Visibility = ViewStates.Gone;
                    // Returning false lets Glide still put the result into the ImageView.
                    return false;
                },
                onLoadFailed: (exception, model, target, isFirstResource) =>
                {
                    _loading.Visibility = ViewStates.Gone;
                    _download.Visibility = ViewStates.Visible;
                    return false;
                }
            ))
            .Into(_imageView!);
    }
}
