/*
 * Address request body carrying a single AddressKeyFormat, which is null until assigned.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Address
{
    public class XAVRequest
    {
        public AddressKeyFormat AddressKeyFormat { get; set; }
    }
}
