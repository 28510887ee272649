/*
 * Binds a section title row that can show an expand chevron and run a caller-supplied action when
 * tapped.
 */
using System;
using Android.Views;
using Android.Widget;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Helpers;

namespace EvneNor.AppAndroid.ViewHolders;

public class TituloViewHolderData
{
    public required string Texto { get; set; }
    public bool Expanded { get; set; } = false;
    public bool ShowExpandIcon { get; set; } = false;
    public Action OnClick { get; set; }

    /// <summary>
    /// Lets a plain string be used as title data that is collapsed and has no icon or action.
    /// </summary>
    public static implicit operator TituloViewHolderData(string texto) => new() { Texto = texto };
}

public class TituloViewHolder : RecyclerView<TituloViewHolderData, TituloViewHolder>, IRecyclerView
{
    const int chevronExpanded = 180;
    const int chevronCollapsed = 0;

    public static int ViewResourceId => Resource.Layout.adapter_titulo;

    [FindView(Resource.Id.titulo)] readonly TextView _tituloTextView;
    [FindView(Resource.Id.ocorrenciasChevron)] readonly View _ocorrenciasChevron;

    public static BoundRecyclerViewHolder Create(View view) => new TituloViewHolder(view);

    public TituloViewHolder(View view) : base(view)
    {
        // Data is read at click time, so the action follows rebinding, and a null OnClick does
        // nothing.
        view.Click += (o, e) => Data.OnClick?.Invoke();
    }

    protected override void UpdateView()
    {
        _tituloTextView.Text = Data.Texto;

        var chevronRotation = Data.Expanded ? chevronExpanded : chevronCollapsed;

        // The 250 ms rotation to 180 or 0 degrees starts only when the chevron is not already at
        // the target, so rebinding in the same state does not re-animate.
        if (_ocorrenciasChevron.Rotation != chevronRotation)
        {
            _ocorrenciasChevron.Animate()?.Rotation(chevronRotation)?.SetDuration(250)?.Start();
        }

        _ocorrenciasChevron.Visibility = Data.ShowExpandIcon ? ViewStates.Visible : ViewStates.Gone;
    }
}
