/*
 * Holds the shipment choices edited in the portal window: ship date, service, signature level,
 * references, delivery notes and printer. The constants define the signature options and the text
 * limits used by the sample data factory.
 */
using EvlaVia.Configuration.Entities;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace EvlaVia.WPF.UserControls.Windows.Carriers.SpeeDeePortal
{
    public class SpeeDeePortalShipmentInformationModel : INotifyPropertyChanged
    {
        public const string SignatureNone = "None";
        public const string SignatureIndirect = "Indirect";
        public const string SignatureDirect = "Direct";
        public const string SignatureAdult = "Adult (21+)";

        /// <summary>
        /// CleanReference applies this limit as a UTF-8 byte count, not a character count.
        /// </summary>
        public const int ReferenceMaxLength = 26;
        public const int DeliveryNotesMaxLength = 500;

        public DateTime? ShipDate { get; set; }
        public CarrierService Service { get; set; }
        private string signature = SpeeDeePortalShipmentInformationModel.SignatureNone;
        /// <summary>
        /// Signature is the only property that raises PropertyChanged, so bindings to the other
        /// properties are not notified when their values change.
        /// </summary>
        public string Signature { get => signature; set { signature = value; OnPropertyChanged(nameof(Signature)); } }
        public string Reference1 { get; set; }
        public string Reference3 { get; set; }
        public string DeliveryNotes { get; set; }
        public string PrinterName { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
