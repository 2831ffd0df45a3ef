/*
 * Groups the Syteline order options; its constructor creates the order-processing settings so that
 * they are available as soon as an instance exists.
 */
using EvlaVia.Configuration.ERP.Syteline.OrderOptions.OrderProcessing;

namespace EvlaVia.Configuration.ERP.Syteline.OrderOptions
{
    public class OrderOptionsConfig
    {
        public OrderOptionsConfig()
        {
            this.OrderProcessing = new OrderProcessingConfig();
        }

        public OrderProcessingConfig OrderProcessing { get; set; }
    }
}
