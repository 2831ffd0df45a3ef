/*
 * Label response with an order number, parties, format, a list of LabelDatum entries and an errors
 * list.
 */
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.Amazon.Models
{
    public class ShippingLabelResponse
    {
        public List<LabelDatum> labelData { get; set; }
        public Party sellingParty { get; set; }
        public string labelFormat { get; set; }
        public string purchaseOrderNumber { get; set; }
        public Party shipFromParty { get; set; }
        /// <summary>
        /// Null unless assigned, like every list in this class.
        /// </summary>
        public List<Error> errors { get; set; }
    }

    public class LabelDatum
    {
        public string shipMethod { get; set; }
        public string packageIdentifier { get; set; }
        public string trackingNumber { get; set; }
        /// <summary>
        /// The label body is kept as a string, and nothing in this class decodes it.
        /// </summary>
        public string content { get; set; }
        public string shipMethodName { get; set; }
    }
}
