/*
 * Groups the SpeeDee AdditionalFields options, creating them in the constructor so the property
 * starts non-null.
 */
namespace EvlaVia.Configuration.Carrier.SpeeDee.GeneralSetup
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
