namespace EvlaVia.Configuration.Entities.Models
{
    /// <summary>
    /// Represents detailed shipment information including tracking and cost data.
    /// </summary>
    public class ShipmentInformation
    {
        /// <summary>
        /// Gets or sets the parent order ID this shipment is associated with.
        /// </summary>
        public string ParentOrderId { get; set; }

        /// <summary>
        /// Gets or sets the parent Purchase Order number 1.
        /// </summary>
        public string ParentPoNumber1 { get; set; }

        /// <summary>
        /// Gets or sets the parent customer number.
        /// </summary>
        public string ParentCustomerNumber { get; set; }

        /// <summary>
        /// Gets or sets the date when the shipment will be/was dispatched.
        /// </summary>
        public string ShipDate { get; set; }

        /// <summary>
        /// Gets or sets the carrier name (e.g., UPS, USPS, FedEx).
        /// </summary>
        public string Carrier { get; set; }

        /// <summary>
        /// Gets or sets the shipping service name/level being used.
        /// </summary>
        public string ServiceName { get; set; }

        /// <summary>
        /// Gets or sets the master tracking number for the shipment.
        /// </summary>
        public string MasterTrackingNumber { get; set; }

        /// <summary>
        /// Gets or sets the number of parcels in the shipment.
        /// </summary>
        public int? NumberOfParcels { get; set; }

        /// <summary>
        /// Gets or sets the total goods charge for the shipment.
        /// </summary>
        public double? ShipTotalGoodsCharge { get; set; }

        /// <summary>
        /// Gets or sets the payment terms from the carrier.
        /// </summary>
        public string CarrierFreightPayTerms { get; set; }

        /// <summary>
        /// Gets or sets the freight payment terms.
        /// </summary>
        public string FreightPayTerms { get; set; }

        /// <summary>
        /// Gets or sets the freight payment account number.
        /// </summary>
        public string FreightPayAccount { get; set; }

        /// <summary>
        /// Gets or sets the actual weight of the entire shipment in pounds.
        /// </summary>
        public double? ShipActualWeight { get; set; }

        /// <summary>
        /// Gets or sets the freight cost charged by the seller to the buyer in order's currency.
        /// </summary>
        public double? ErpFreightCharge { get; set; }

        /// <summary>
        /// Gets or sets the freight cost charged by the carrier in order's currency.
        /// </summary>
        public double? ErpFreightCost { get; set; }

        /// <summary>
        /// Gets or sets the published charge for shipment and handling (in dollars).
        /// </summary>
        public double? ShipmentAndHandlingPublishedCharge { get; set; }

        /// <summary>
        /// Gets or sets the negotiated charge for shipment and handling (in dollars).
        /// </summary>
        public double? ShipmentNegotiatedCharge { get; set; }
        
        /// <summary>
        /// Gets or sets the ship request ID foreign key.
        /// </summary>
        public long? ShipRequest_Id { get; set; }

        /// <summary>
        /// Gets or sets the carrier tracking url
        /// </summary>
        public string TrackingUrl { get; set; }
    }
}
