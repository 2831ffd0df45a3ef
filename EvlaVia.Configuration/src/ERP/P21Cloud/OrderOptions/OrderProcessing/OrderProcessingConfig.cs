/*
 * Groups the P21Cloud order-processing sections. Unlike the Prinetra version it adds
 * ShipmentDataReporting, and the constructor creates all four sections so none starts out null.
 */
namespace EvlaVia.Configuration.ERP.P21Cloud.OrderOptions.OrderProcessing
{
    public class OrderProcessingConfig
    {
        public OrderProcessingConfig()
        {
            ShipmentProcessing = new ShipmentProcessing();
            ShippingWindow = new ShippingWindow();
            MultiOrderValidation = new MultiOrderValidation();
            ShipmentDataReporting = new ShipmentDataReporting();
        }

        public ShipmentProcessing ShipmentProcessing { get; set; }
        public ShippingWindow ShippingWindow { get; set; }
        public MultiOrderValidation MultiOrderValidation { get; set; }
        public ShipmentDataReporting ShipmentDataReporting { get; set; }
    }
}
