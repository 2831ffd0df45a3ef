/*
 * Code and description classifying a validated address candidate.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Address
{
    public class AddressClassification
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
