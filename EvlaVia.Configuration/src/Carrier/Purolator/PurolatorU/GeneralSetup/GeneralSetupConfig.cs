/*
 * Groups the PurolatorU APIOptions and AdditionalFields settings, both created in the constructor
 * so neither is null after construction.
 */
namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorU.GeneralSetup
{
    public class GeneralSetupConfig
    {
        public GeneralSetupConfig()
        {
            APIOptions = new APIOptions();
            AdditionalFields = new AdditionalFields();
        }
        public APIOptions APIOptions { get; set; }
        
        public AdditionalFields AdditionalFields { get; set; }
        
    }
}
