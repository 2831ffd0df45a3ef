/*
 * One suggested address from validation, with its classification and key-format address.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Address
{
    public class Candidate
    {
        public AddressClassification AddressClassification { get; set; }
        public AddressKeyFormat AddressKeyFormat { get; set; }
    }
}
