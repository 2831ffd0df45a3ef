/*
 * Groups the P21Cloud order options into a general-setup section and an order-processing section.
 * Both are created in the constructor, so neither is null after construction.
 */
using EvlaVia.Configuration.ERP.P21Cloud.OrderOptions.GeneralSetup;
using EvlaVia.Configuration.ERP.P21Cloud.OrderOptions.OrderProcessing;

namespace EvlaVia.Configuration.ERP.P21Cloud.OrderOptions
{
    public class OrderOptionsConfig
    {
        public OrderOptionsConfig()
        {
            this.GeneralSetup = new GeneralSetup.GeneralSetupConfig();
            this.OrderProcessing = new OrderProcessing.OrderProcessingConfig();
        }

        public GeneralSetupConfig GeneralSetup { get; set; }

        public OrderProcessingConfig OrderProcessing { get; set; }
    }
}
