/*
 * Bundles the carrier's API options and additional fields, both created when the config is
 * constructed.
 */
using EvlaVia.Configuration.Carrier.FedEx.GeneralSetup;

namespace EvlaVia.Configuration.Carrier.Purolator.PurolatorC.GeneralSetup
{
    public class GeneralSetupConfig
    {
        public APIOptions APIOptions { get; set; } = new APIOptions();
        public AdditionalFields AdditionalFields { get; set; } = new AdditionalFields();
    }
}
