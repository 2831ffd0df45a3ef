namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class Shipment
    {
        public string Description { get; set; }
        public Shipper Shipper { get; set; }
        public ShipTo ShipTo { get; set; }
        public AlternateDeliveryAddress AlternateDeliveryAddress { get; set; }
        public ShipFrom ShipFrom { get; set; }
        public PaymentInformation PaymentInformation { get; set; }
        public FRSPaymentInformation FRSPaymentInformation { get; set; }
        public FreightShipmentInformation FreightShipmentInformation { get; set; }
        public string GoodsNotInFreeCirculationIndicator { get; set; }
        public string ShipmentDate { get; set; }
        public PromotionalDiscountInformation PromotionalDiscountInformation { get; set; }
        public ShipmentRatingOptions ShipmentRatingOptions { get; set; }
        public string MovementReferenceNumber { get; set; }
        public ReferenceNumber[] ReferenceNumber { get; set; }
        public Service Service { get; set; }
        public InvoiceLineTotal InvoiceLineTotal { get; set; }
        public string NumOfPiecesInShipment { get; set; }
        public string USPSEndorsement { get; set; }
        public string MILabelCN22Indicator { get; set; }
        public string SubClassification { get; set; }
        public string CostCenter { get; set; }
        public string PackageID { get; set; }
        public string IrregularIndicator { get; set; }
        public ShipmentServiceOptions ShipmentServiceOptions { get; set; }
        public string MasterCartonID { get; set; }
        public string MasterCartonIndicator { get; set; }
        public Package[] Package { get; set; }
    }
}
