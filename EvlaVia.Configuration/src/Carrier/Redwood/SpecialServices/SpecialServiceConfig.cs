/*
 * Groups the Redwood payment-term, pickup and delivery option sets, creating all three in the
 * constructor so each is non-null on a new instance; none reads the store until one of its
 * properties is used.
 */
namespace EvlaVia.Configuration.Carrier.Redwood.SpecialServices
{
    public class SpecialServiceConfig
    {
        public SpecialServiceConfig()
        {
            FreightPaymentTerms = new FreightPaymentTerms();
            PickUpAccessorials = new PickUpAccessorials();
            DeliveryAccessorials = new DeliveryAccessorials();
        }

        public FreightPaymentTerms FreightPaymentTerms { get; set; }
        
        public PickUpAccessorials PickUpAccessorials { get; set; }
        
        public DeliveryAccessorials DeliveryAccessorials { get; set; }
    }
}
