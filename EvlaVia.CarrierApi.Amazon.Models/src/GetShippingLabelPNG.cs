/*
 * One label result with an order number, parties, format and label entries, matching
 * ShippingLabel's members but without a payload wrapper.
 */
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.Amazon.Models
{
    public class GetShippingLabelPNG
    {
        public string purchaseOrderNumber { get; set; }
        public Party sellingParty { get; set; }
        public Party shipFromParty { get; set; }
        public string labelFormat { get; set; }
        public List<LabelDatum> labelData { get; set; }
    }
}
