/*
 * Keeps the most recent shipment payload in one process-wide instance and raises PropertyChanged
 * with the name "ShipmentDetails" on every set, so subscribers see each new payload.
 */
using System.ComponentModel;

namespace EvlaVia.Library.Services.PackingIntegration
{
    public class ShipmentDetailNotify:INotifyPropertyChanged
    {
        /// <summary>
        /// BaseNamePipeService writes here after a response without error; subscribers must attach
        /// to this instance.
        /// </summary>
        public static ShipmentDetailNotify Instance = new ShipmentDetailNotify();

        private string shipmentDetails = null;

        public string ShipmentDetails
        {
            get
            {
                return shipmentDetails;
            }
            set
            {
                // There is no equality check, so setting the same string again still raises the
                // event.
                shipmentDetails = value;
                OnPropertyChanged("ShipmentDetails");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string shipmentDetails)
        {
            // Copying the delegate before the null check keeps an unsubscribe on another thread
            // from causing a null call between the check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(shipmentDetails));
            }
        }
    }
}
