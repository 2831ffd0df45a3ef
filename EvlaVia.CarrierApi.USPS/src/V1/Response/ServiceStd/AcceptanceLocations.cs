using System.Collections.Generic;

namespace EvlaVia.CarrierApi.USPS.V1.Response.ServiceStd
{
    public class Closes
    {
        public string MonFri { get; set; }
        public string Sat { get; set; }
        public string Sun { get; set; }
        public string Holidays { get; set; }
    }

    public class AcceptanceLocations
    {
        public List<HoldForPickupLocation> acceptanceLocations { get; set; }
    }
}
