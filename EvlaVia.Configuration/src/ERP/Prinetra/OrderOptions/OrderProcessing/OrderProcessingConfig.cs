/*
 * Groups the Prinetra order-processing settings. The constructor creates all three sections, so
 * each one is non-null until a caller assigns over it.
 */
namespace EvlaVia.Configuration.ERP.Prinetra.OrderOptions.OrderProcessing
{
    public class OrderProcessingConfig
    {
        public OrderProcessingConfig()
        {
            ShipmentProcessing = new ShipmentProcessing();
            ShippingWindow = new ShippingWindow();
            MultiOrderValidation = new MultiOrderValidation();
        }

        public ShipmentProcessing ShipmentProcessing { get; set; }
        public ShippingWindow ShippingWindow { get; set; }
        public MultiOrderValidation MultiOrderValidation { get; set; }
    }
}
