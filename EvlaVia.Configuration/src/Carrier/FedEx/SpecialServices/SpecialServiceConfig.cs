/*
 * Groups the FedEx special-service sections and builds all five in the constructor, so each
 * property is non-null until a caller assigns over it. FreightPaymentTerms, General and
 * ReturnOptions keep no values of their own, so replacing them loses nothing stored.
 */
namespace EvlaVia.Configuration.Carrier.FedEx.SpecialServices
{
    public class SpecialServiceConfig
    {
        public SpecialServiceConfig()
        {
            FreightPaymentTerms = new EvlaVia.Configuration.Carrier.FedEx.SpecialServices.FreightPaymentTerms();
            CODTerms = new CODTerms();
            DeclaredValue = new DeclaredValue();
            General = new EvlaVia.Configuration.Carrier.FedEx.SpecialServices.General();
            ReturnOptions = new ReturnOptions();
        }
        public FreightPaymentTerms FreightPaymentTerms { get; set; }
        public CODTerms CODTerms { get; set; }
        public DeclaredValue DeclaredValue { get; set; }
        public General General { get; set; }
        public ReturnOptions ReturnOptions { get; set; }
    }
}
