/*
 * Top-level wrapper that holds one XAVRequest and nothing else; it starts null.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Address
{
    public class AddressRequestRoot
    {
        public XAVRequest XAVRequest { get; set; }
    }
}
