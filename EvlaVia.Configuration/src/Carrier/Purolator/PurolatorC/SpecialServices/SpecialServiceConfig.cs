/*
 * Groups the PurolatorC FreightPaymentTerms and General special-service settings, both built in
 * the constructor so neither starts null.
 */
namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorC.SpecialServices
{
    public class SpecialServiceConfig
    {
        public SpecialServiceConfig()
        {
            FreightPaymentTerms = new FreightPaymentTerms();
            General = new General();
        }
        public FreightPaymentTerms FreightPaymentTerms { get; set; }
        
        public General General { get; set; }
        
    }
}
