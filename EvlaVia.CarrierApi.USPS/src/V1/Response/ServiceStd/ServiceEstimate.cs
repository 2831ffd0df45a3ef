/*
 * Receives a delivery estimate: ServiceEstimate gives the mail class, acceptance timing and
 * service standard text, and its Delivery part adds the scheduled date, a guarantee flag and a
 * hold-for-pickup location with address and facility details.
 */
using System;

namespace EvlaVia.CarrierApi.USPS.V1.Response.ServiceStd
{
    public class Delivery
    {
        /// <summary>
        /// As a non-nullable DateTime, this value holds DateTime.MinValue when the payload lacks
        /// it, the same as acceptanceDateTime.
        /// </summary>
        public DateTime scheduledDeliveryDateTime { get; set; }
        public bool guaranteedDelivery { get; set; }
        public HoldForPickupLocation holdForPickupLocation { get; set; }
    }

    public class HoldForPickupLocation
    {
        public string streetAddress { get; set; }
        public string streetAddressAbbreviation { get; set; }
        public string secondaryAddress { get; set; }
        public string cityAbbreviation { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string ZIPCode { get; set; }
        public string ZIPPlus4 { get; set; }
        public string urbanization { get; set; }
        public string facilityName { get; set; }
        public string facilityType { get; set; }
        public Closes closes { get; set; }
    }

    public class ServiceEstimate
    {
        public string mailClass { get; set; }
        public string notes { get; set; }
        public string destinationType { get; set; }
        public DateTime acceptanceDateTime { get; set; }
        /// <summary>
        /// effectiveAcceptanceDate and cutOffTime stay raw strings, unlike acceptanceDateTime, so
        /// callers have to parse them.
        /// </summary>
        public string effectiveAcceptanceDate { get; set; }
        public string cutOffTime { get; set; }
        public string serviceStandard { get; set; }
        public string serviceStandardMessage { get; set; }
        public AcceptanceLocations acceptanceLocations { get; set; }
        public Delivery delivery { get; set; }
    }
}
