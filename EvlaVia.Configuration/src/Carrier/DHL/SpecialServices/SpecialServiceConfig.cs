/*
 * Groups payment, COD, declared-value and general special-service settings, creating each in the
 * constructor so all four start non-null; public setters allow replacement.
 */
namespace EvlaVia.Configuration.Carrier.DHL.SpecialServices
{
    public class SpecialServiceConfig
    {
        public SpecialServiceConfig()
        {
            FreightPaymentTerms = new FreightPaymentTerms();
            CODTerms = new CODTerms();
            DeclaredValue = new DeclaredValue();
            General = new General();
        }

        public FreightPaymentTerms FreightPaymentTerms { get; set; }
        public CODTerms CODTerms { get; set; }
        public DeclaredValue DeclaredValue { get; set; }
        public General General { get; set; }
    }
}
