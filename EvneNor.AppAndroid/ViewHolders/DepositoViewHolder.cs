/*
 * Binds one deposit row of a RecyclerView. DepositoViewHolderData carries the pack, service order
 * and deposit. UpdateView fills every field from Data each time the holder is rebound. The
 * constructor wires the button clicks only once, and the handlers read Data at click time, so they
 * act on whichever item is bound when clicked. Deposit details are built as HTML lines with inline
 * drawable icons and rendered through HtmlCompat and ResourceImageGetter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Text;
using EvneNor.AppAndroid.Activities;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Helpers;
using EvneNor.Mobile.Contract.TransferObjects;

namespace EvneNor.AppAndroid.ViewHolders {
    public class DepositoViewHolderData {
        public Pack Pack { get; set; }
        public OrdemServico OrdemServico { get; set; }
        public Deposito Deposito { get; set; }
        /// <summary>
        /// MostrarOS only toggles the visibility of the service order header, and UpdateView still
        /// reads the OrdemServico fields when it is false.
        /// </summary>
        public bool MostrarOS { get; set; }
    }

    public class DepositoViewHolder : RecyclerView<DepositoViewHolderData, DepositoViewHolder>, IRecyclerView {
        [FindView(Resource.Id.ordemServicoLayout)] readonly View _ordemServicoLayout;
        [FindView(Resource.Id.ordemServicoDivider)] readonly View _ordemServicoDivider;
        [FindView(Resource.Id.ordemServicoTextView)] readonly TextView _ordemServicoTextView;
        [FindView(Resource.Id.openOSButton)] readonly ImageButton _openOSButton;
        [FindView(Resource.Id.numeroTextView)] readonly TextView _numeroTextView;
        [FindView(Resource.Id.enderecoTextView)] readonly TextView _enderecoTextView;
        [FindView(Resource.Id.mapButton)] readonly ImageButton _mapButton;
        [FindView(Resource.Id.informacoesDepositoTextView)] readonly TextView _informacoesDepositoTextView;

        public static int ViewResourceId => Resource.Layout.depositoViewHolder;

        public static BoundRecyclerViewHolder Create(View view) => new DepositoViewHolder(view);

        public DepositoViewHolder(View view) : base(view) {
            _openOSButton.Click += (o, e) => {
                Intent intent = new Intent(view.Context, typeof(OrdemServicoActivity));
                // The pack id uses a null-conditional, so a missing pack sends a null extra,
                // whereas OrdemServico is dereferenced directly on the next line.
                intent.PutExtra("packId", Data.Pack?.GlobalId);
                intent.PutExtra("ordemServicoId", Data.OrdemServico.GlobalId);
                view.Context.StartActivity(intent);
            };
            _mapButton.Click += (o, e) => {
                Deposito deposito = Data.Deposito;
                // Invariant culture keeps a dot as the decimal separator, so latitude -23.5 and
                // longitude -46.6 give "-23.5,-46.6", with the comma only between the two values.
                string coord = string.Format(CultureInfo.InvariantCulture, "{0},{1}", deposito.Local.Latitude, deposito.Local.Longitude);

                var uri = new Android.Net.Uri.Builder()
                    .Scheme("google.navigation")
                    .AppendQueryParameter("q", coord)
                    .AppendQueryParameter("mode", "b")
                    .Build();

                Intent intent = new Intent(Intent.ActionView, uri);
                // Setting the package restricts the intent so that only the Google Maps app
                // handles the navigation URI.
                intent.SetPackage("com.google.android.apps.maps");

                (view.Context as Android.App.Activity).StartActivity(intent);
            };
        }

        protected override void UpdateView() {
            var os = Data.OrdemServico;
            var deposito = Data.Deposito;
            bool mostrarOS = Data.MostrarOS;

            // ordemServicoView
            _ordemServicoLayout.Visibility = mostrarOS ? ViewStates.Visible : ViewStates.Gone;
            _ordemServicoDivider.Visibility = mostrarOS ? ViewStates.Visible : ViewStates.Gone;
            _ordemServicoTextView.Text = $"OS {os.Numero} - {os.Cliente}";

            // numeroView
            _numeroTextView.Text = deposito.Numero.ToString();

            // enderecoView
            _enderecoTextView.Text = string.Join(", ", new[] {
                deposito.Local.Logradouro,
                deposito.Local.Numero
            }.Where(s => !string.IsNullOrEmpty(s)));

            // cardDepositoInformacoesView
            var infos = new List<string>();
            string localInfo = string.Join(", ", new[] {
                deposito.Local.Complemento,
                deposito.Local.Bairro,
                deposito.Local.Descricao
            }.Where(s => !string.IsNullOrEmpty(s)));
            // Each info line is added only when its text is non-empty, and the lines are later
            // joined with <br /> into one HTML string.
            if(!string.IsNullOrEmpty(localInfo)) {
                // The src is a drawable id that ResourceImageGetter resolves, and height=16
                // sizes the inline icon.
                infos.Add($"<img src='{Resource.Drawable.Location_outline}?height=16' /> {localInfo}");
            }
            if(!string.IsNullOrEmpty(deposito.Contato)) {
                // Contato and Observacoes are HTML-encoded so that characters such as < or & show
                // as text instead of being parsed as markup.
                infos.Add($"<img src='{Resource.Drawable.Contact_deskaddressbook}?height=16' /> Contato: {HttpUtility.HtmlEncode(deposito.Contato)}");
            }
            if(!string.IsNullOrEmpty(deposito.Observacoes)) {
                infos.Add($"<img src='{Resource.Drawable.Observacoes}?height=16' /> Obs: {HttpUtility.HtmlEncode(deposito.Observacoes)}");
            }
            _informacoesDepositoTextView.TextFormatted = HtmlCompat.FromHtml(string.Join("<br />", infos), HtmlCompat.FromHtmlModeCompact, new ResourceImageGetter(), null);
            // With no info lines the joined HTML is empty, so the view is hidden instead of
            // leaving a blank area.
            _informacoesDepositoTextView.Visibility = infos.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
        }
    }
}
