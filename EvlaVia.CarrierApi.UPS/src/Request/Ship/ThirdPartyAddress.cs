/*
 * Postal and country code that locate the third party for billing.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class ThirdPartyAddress
    {
        public string PostalCode { get; set; }
        public string CountryCode { get; set; }
    }
}
