/*
 * Holds one AdditionalFields object for a general-setup page, created in the constructor so the
 * property starts non-null.
 */
namespace EvlaVia.Configuration.Carrier.SpeeDeePortal.GeneralSetup
{
    public class GeneralSetupConfig
    {
        public GeneralSetupConfig()
        {
            AdditionalFields = new AdditionalFields();
        }

        public AdditionalFields AdditionalFields { get; set; }
    }
}
