/*
 * Wraps the PurolatorU General special-service settings, created in the constructor so General
 * starts non-null.
 */
namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorU.SpecialServices
{
    public class SpecialServicesConfig
    {
        public SpecialServicesConfig()
        {
            General = new General();
        }
        public General General { get; set; }
    }
}
