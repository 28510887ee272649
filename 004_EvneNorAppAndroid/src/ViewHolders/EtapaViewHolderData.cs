using Android.Content;
using Android.Net;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Text;
using EvneNor.AppAndroid.Activities;
using EvneNor.AppAndroid.Adapters;
using EvneNor.AppAndroid.Helpers;
using EvneNor.Mobile.Contract.TransferObjects;
using static EvneNor.AppAndroid.Resource;

namespace EvneNor.AppAndroid.ViewHolders {
    /// <summary>
    /// Binding data for one work-order step row; Distancia is nullable so a step can be shown
    /// without a known distance.
    /// </summary>
    public class EtapaViewHolderData {
        public Pack Pack { get; set; }
        public OrdemServico OrdemServico { get; set; }
        public Etapa Etapa { get; set; }
        public bool MostrarOS { get; set; }
        public double? Distancia { get; set; }
    }
}
