/*
 * Third-party billing details for a rate request: attention name, name, account number and an
 * Address object.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Rate
{
    public class BillThirdParty
    {
        public string AttentionName { get; set; }
        public string Name { get; set; }
        public string AccountNumber { get; set; }
        public Address Address { get; set; }
    }
}
