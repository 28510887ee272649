/*
 * Carries the data bound to one step row, and Distancia is nullable, so a row may have no distance
 * value.
 */
using Android.Widget;
using EvneNor.Mobile.Contract.TransferObjects;

namespace EvneNor.AppAndroid.ViewHolders {
    public class EtapaViewHolderData {
        public Pack Pack { get; set; }
        public OrdemServico OrdemServico { get; set; }
        public Etapa Etapa { get; set; }
        public bool MostrarOS { get; set; }
        public double? Distancia { get; set; }
    }
}
