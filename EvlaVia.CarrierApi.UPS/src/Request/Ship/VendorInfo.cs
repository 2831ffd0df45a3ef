/*
 * Vendor collect ID type code, ID number and consignee type, all kept as strings.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class VendorInfo
    {
        public string VendorCollectIDTypeCode { get; set; }
        public string VendorCollectIDNumber { get; set; }
        public string ConsigneeType { get; set; }
    }
}
