/*
 * Wraps label results as payload.shippingLabels, a list of ShippingLabel entries that each carry
 * parties, format and label data.
 */
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.Amazon.Models
{
    public class GetShippingLabelZPL
    {
        public Payload payload { get; set; }
    }
    public class Payload
    {
        /// <summary>
        /// Null unless set, so check it before iterating.
        /// </summary>
        public List<ShippingLabel> shippingLabels { get; set; }
    }
    public class ShippingLabel
    {
        public string purchaseOrderNumber { get; set; }
        public Party sellingParty { get; set; }
        public Party shipFromParty { get; set; }
        public string labelFormat { get; set; }
        public List<LabelDatum> labelData { get; set; }
    }
}
