/*
 * Deserialized form of one order item, holding carrier-side id, number and barcode next to parcel
 * type and measurements; SpeeDeePortalItemsResult carries a list of these. Measurements are
 * nullable, so an absent value stays null rather than 0.
 */
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.SpeeDeePortal.Models
{
    public class SpeeDeePortalOrderItem
    {
        [JsonProperty("itemId")]
        public string ItemId { get; set; }

        [JsonProperty("itemNumber")]
        public int ItemNumber { get; set; }

        [JsonProperty("barcode")]
        public string Barcode { get; set; }

        [JsonProperty("parcelTypeId")]
        public string ParcelTypeId { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("weight")]
        public double? Weight { get; set; }

        [JsonProperty("length")]
        public double? Length { get; set; }

        [JsonProperty("width")]
        public double? Width { get; set; }

        [JsonProperty("height")]
        public double? Height { get; set; }
    }
}
