/*
 * Binds one occurrence record in a RecyclerView list, showing the date and occurrence name, the
 * receiver, notes, a drawn signature and a grid of its photos. Every text line turns red while the
 * record is still pending upload and grey otherwise. Field values are read through
 * DataContext.Current.GetValue rather than from the record directly, and rows whose value is empty
 * are hidden.
 */
using System.Linq;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Components;
using EvneNor.AppAndroid.Data;
using EvneNor.AppAndroid.Graphics;
using EvneNor.AppAndroid.Helpers;
using EvneNor.Mobile.Contract.TransferObjects;
using AndroidX.RecyclerView.Widget;
using View = Android.Views.View;

namespace EvneNor.AppAndroid.ViewHolders;

public class RegistroOcorrenciaViewHolder : RecyclerView<RegistroOcorrencia, RegistroOcorrenciaViewHolder>, IRecyclerView
{
    public static int ViewResourceId => Resource.Layout.adapter_registro_ocorrencia;

    [FindView(Resource.Id.ocorrencia)] readonly TextView _ocorrenciaTextView;
    [FindView(Resource.Id.recebedor)] readonly TextView _recebedorTextView;
    [FindView(Resource.Id.observacoes)] readonly TextView _observacoesTextView;
    [FindView(Resource.Id.assinaturaView)] readonly AssinaturaView _assinaturaView;
    [FindView(Resource.Id.fotosGrid)] readonly AndroidX.RecyclerView.Widget.RecyclerView _fotosGrid;

    public static BoundRecyclerViewHolder Create(View view) => new RegistroOcorrenciaViewHolder(view);

    public ImageButton AcoesButton { get; private set; }

    public RegistroOcorrenciaViewHolder(View view) : base(view)
    {
        // Photos are laid out four per row, with 10 dp of spacing converted to pixels.
        _fotosGrid.SetLayoutManager(new GridLayoutManager(view.Context, 4));
        _fotosGrid.AddItemDecoration(new GridSpacingItemDecoration(4, UnitHelper.DpToPixelInt(10f), false));
    }

    protected override void UpdateView()
    {
        var registroOcorrencia = Data;
        // The occurrence type is looked up by id, and if none is found the name after the dash is
        // blank.
        var ocorrencia = DataContext.Current.ObterOcorrenciaPorId(registroOcorrencia.OcorrenciaId);
        Color cor = new(ContextCompat.GetColor(ItemView.Context, registroOcorrencia.EnvioPendente ? Resource.Color.red : Resource.Color.grey));

        _ocorrenciaTextView.SetTextColor(cor);
        _ocorrenciaTextView.Text = $"{registroOcorrencia.DataHora:dd/MM/yyyy HH:mm} - {ocorrencia?.Nome}";

        var recebedor = DataContext.Current.GetValue(registroOcorrencia, e => e.RecebedorNome);
        var recebedorDocumento = DataContext.Current.GetValue(registroOcorrencia, e => e.RecebedorDocumento);

        // The receiver row is hidden when the name is empty, even if a document exists. Otherwise
        // the non-empty parts are joined, giving "name - document" or just the name.
        _recebedorTextView.Visibility = string.IsNullOrEmpty(recebedor) ? ViewStates.Gone : ViewStates.Visible;
        _recebedorTextView.SetTextColor(cor);
        _recebedorTextView.Text = string.Join(" - ", new[] { recebedor, recebedorDocumento }.Where(t => !string.IsNullOrEmpty(t)) );

        var observacoes = DataContext.Current.GetValue(registroOcorrencia, e => e.Observacoes);

        _observacoesTextView.SetTextColor(cor);
        _observacoesTextView.Visibility = string.IsNullOrEmpty(observacoes) ? ViewStates.Gone : ViewStates.Visible;
        _observacoesTextView.Text = observacoes;

        var assinatura = DataContext.Current.GetValue(registroOcorrencia, e => e.RecebedorAssinatura);

        if (!string.IsNullOrEmpty(assinatura))
        {
            // The signature string is parsed as SVG path data and drawn by AssinaturaView.
            _assinaturaView.Path = new SVGPath(assinatura);
            _assinaturaView.Visibility = ViewStates.Visible;
        }
        else
        {
            _assinaturaView.Visibility = ViewStates.Gone;
        }

        // Each photo is wrapped for FotoGridViewHolder, and the resulting array is passed to the
        // grid on every bind.
        var fotos = DataContext.Current.ObterFotosRegistroOcorrencia(registroOcorrencia)
            .Select(x => RecyclerView<FotoRegistroOcorrencia, FotoGridViewHolder>.With(x)).ToArray();

        _fotosGrid.SetRecyclerItems(fotos);
    }
}
