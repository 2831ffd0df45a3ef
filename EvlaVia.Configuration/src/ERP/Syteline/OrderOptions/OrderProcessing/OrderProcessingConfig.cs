/*
 * Holds the Syteline order-processing settings, split into shipment processing and parcel/load
 * data, and creates both parts when it is constructed.
 */
namespace EvlaVia.Configuration.ERP.Syteline.OrderOptions.OrderProcessing
{
    public class OrderProcessingConfig
    {
        public OrderProcessingConfig()
        {
            this.ShipmentProcessing = new ShipmentProcessing();
            this.ParcelAndLoadData = new ParcelAndLoadData();
        }

        #region Shipment Processing

        public ShipmentProcessing ShipmentProcessing { get; set; }

        #endregion

        #region Parcel and Load Data

        public ParcelAndLoadData ParcelAndLoadData { get; set; }

        #endregion
    }
}
