/*
 * Gathers the per-carrier settings sections; the constructor creates one instance of each, so
 * every section is non-null on a new object. The sections keep no values of their own, so
 * replacing one through its setter changes no stored setting.
 */
using EvlaVia.Configuration.SystemSetup.CarrierOptions.Purolator;
using EvlaVia.Configuration.SystemSetup.CarrierOptions.SpeeDee;

namespace EvlaVia.Configuration.SystemSetup.CarrierOptions
{
    public class CarrierOptionConfig
    {
        public CarrierOptionConfig()
        {
            this.UPS = new UPS();
            this.FedEx = new FedEx();
            this.USPS = new USPS();
            this.Endicia = new Endicia();
            this.PurolatorC = new PurolatorC();
            this.SpeeDeePortal = new SpeeDeePortal();
        }
        public UPS UPS { get; set; }
        public FedEx FedEx { get; set; }
        public USPS USPS { get; set; }
        public Endicia Endicia { get; set; }
        public PurolatorC PurolatorC { get; set; }
        public SpeeDeePortal SpeeDeePortal { get; set; }
    }
}
