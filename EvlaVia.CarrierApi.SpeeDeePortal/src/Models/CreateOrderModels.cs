/*
 * Replies read back from order creation and label retrieval: an order id or validation messages,
 * and a list of per-item labels carrying barcodes and base64 content.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.SpeeDeePortal.Models
{
    public class SpeeDeePortalCreateOrderResponse
    {
        [JsonProperty("orderId")]
        public string OrderId { get; set; }

        [JsonProperty("validationErrors")]
        public List<string> ValidationErrors { get; set; }
    }

    public class SpeeDeePortalLabelsResponse
    {
        [JsonProperty("labels")]
        public List<SpeeDeePortalLabel> Labels { get; set; }
    }

    /// <summary>
    /// LabelBytes is never read from or written to JSON, so it stays null after deserialization
    /// until EncodedLabel is decoded into it.
    /// </summary>
    public class SpeeDeePortalLabel
    {
        [JsonProperty("itemId")]
        public string ItemId { get; set; }

        [JsonProperty("itemBarcode")]
        public string ItemBarcode { get; set; }

        // Base64 text of the label file.
        [JsonProperty("encodedLabel")]
        public string EncodedLabel { get; set; }

        // Decoded label bytes.
        [JsonIgnore]
        public byte[] LabelBytes { get; set; }
    }
}
