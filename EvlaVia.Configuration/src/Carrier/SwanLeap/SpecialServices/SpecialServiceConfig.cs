/*
 * Groups the four SwanLeap special-service sections and creates them all in the constructor, so
 * none is null until reassigned. The FreightPaymentTerms created here is this namespace's class,
 * whose keys use the EvneRo prefix.
 */
namespace EvlaVia.Configuration.Carrier.SwanLeap.SpecialServices
{
    public class SpecialServiceConfig
    {
        public SpecialServiceConfig()
        {
            FreightPaymentTerms = new EvlaVia.Configuration.Carrier.SwanLeap.SpecialServices.FreightPaymentTerms();
            PickUpAccessorials = new PickUpAccessorials();
            DeliveryAccessorials1 = new DeliveryAccessorials1();
            DeliveryAccessorials2 = new DeliveryAccessorials2();
        }
        public FreightPaymentTerms FreightPaymentTerms { get; set; }
        public PickUpAccessorials PickUpAccessorials { get; set; }
        public DeliveryAccessorials1 DeliveryAccessorials1 { get; set; }
        public DeliveryAccessorials2 DeliveryAccessorials2 { get; set; }
    }
}
