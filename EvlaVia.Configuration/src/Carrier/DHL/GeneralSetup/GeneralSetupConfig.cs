/*
 * Groups account, profile, application and additional-field settings; the constructor creates all
 * four, so each is non-null until a caller assigns another through its public setter.
 */
namespace EvlaVia.Configuration.Carrier.DHL.GeneralSetup
{
    public class GeneralSetupConfig
    {
        public GeneralSetupConfig()
        {
            Accounts = new Accounts();
            Profiles = new Profiles();
            ApplicationSettings = new ApplicationSettings();
            AdditionalFields = new AdditionalFields();
        }

        public Accounts Accounts { get; set; }
        public Profiles Profiles { get; set; }
        public ApplicationSettings ApplicationSettings { get; set; }
        public AdditionalFields AdditionalFields { get; set; }
    }
}
