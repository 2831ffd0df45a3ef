/*
 * Holds a single origin country shipment value, kept as a string.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class GlobalTaxInformation
    {
        public string OriginCountryShipmentValue { get; set; }
    }
}
