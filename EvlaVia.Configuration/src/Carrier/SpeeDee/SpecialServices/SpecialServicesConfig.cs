/*
 * Holds the SpeeDee General special-services options, created up front so callers can skip null
 * checks.
 */
namespace EvlaVia.Configuration.Carrier.SpeeDee.SpecialServices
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
