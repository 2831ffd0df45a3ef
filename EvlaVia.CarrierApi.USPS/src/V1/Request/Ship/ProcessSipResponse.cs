/*
 * Shapes a shipment request: ProcessShipmentRequest groups image info, addresses and a package
 * description, leaving out any part that is null, while CustomerReference and PackageOptions are
 * smaller parts.
 */
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.USPS.V1.Request.Ship
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class CustomerReference
    {
        public string referenceNumber { get; set; }
        /// <summary>
        /// This bool and packageValue below are value types, so they are always serialized, as
        /// false and 0 when unset.
        /// </summary>
        public bool printReferenceNumber { get; set; } = false;
    }

    public class PackageOptions
    {
        public int packageValue { get; set; } = 0;
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ProcessShipmentRequest
    {
        public ImageInfo imageInfo { get; set; }
        public ToAddress toAddress { get; set; }
        public FromAddress fromAddress { get; set; }
        public ReturnAddress returnAddress { get; set; }
        public PackageDescription packageDescription { get; set; }
    }
}
