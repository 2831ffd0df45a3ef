/*
 * Groups the four FedEx general-setup sections and creates each one in the constructor, so none is
 * null after construction; the sections keep no values of their own, so replacing one through its
 * setter loses nothing stored.
 */
namespace EvlaVia.Configuration.Carrier.FedEx.GeneralSetup
{
    public class GeneralSetupConfig
    {
        public GeneralSetupConfig()
        {
            Accounts = new Accounts();
            SenderProfiles = new SenderProfiles();
            BillingDetails = new BillingDetails();
            AdditionalReferences = new AdditionalReferences();
        }
        public Accounts Accounts { get; set; }
        public SenderProfiles SenderProfiles { get; set; }
        public BillingDetails BillingDetails { get; set; }
        public AdditionalReferences AdditionalReferences { get; set; }
    }
}
