/*
 * Top-level wrapper whose single property matches the outer key of the address validation JSON.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Address
{
    public class AddressResponseRoot
    {
        public XAVResponse XAVResponse { get; set; }
    }
}
