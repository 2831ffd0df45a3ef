using System.Collections.Generic;

namespace EvlaVia.CarrierApi.FedEx.V1.Response.Ship
{
    public class ProcessShipmentReply
    {
        public string transactionId { get; set; }
        public ShipmentOutput output { get; set; }
    }

    public class ShipmentOutput
    {
        public List<TransactionShipment> transactionShipments { get; set; }
        public List<Alert> alerts { get; set; }
    }

    public class TransactionShipment
    {
        public string masterTrackingNumber { get; set; }
        public string serviceType { get; set; }
        public string shipDatestamp { get; set; }
        public List<PieceResponse> pieceResponses { get; set; }
        public CompletedShipmentDetail completedShipmentDetail { get; set; }
    }

    public class PieceResponse
    {
        public string masterTrackingNumber { get; set; }
        public string trackingNumber { get; set; }
        public List<PackageDocument> packageDocuments { get; set; }
    }

    public class PackageDocument
    {
        public string contentType { get; set; }
        public string docType { get; set; }
        public string encodedLabel { get; set; }
        public int copiesToPrint { get; set; }
    }

    public class CompletedShipmentDetail
    {
        public ShipmentRating shipmentRating { get; set; }
        public List<CompletedPackageDetail> completedPackageDetails { get; set; }
    }

    public class ShipmentRating
    {
        public List<ShipmentRateDetail> shipmentRateDetails { get; set; }
    }

    public class ShipmentRateDetail
    {
        public string rateType { get; set; }
        public double totalNetCharge { get; set; }
        public string currency { get; set; }
    }

    public class CompletedPackageDetail
    {
        public int sequenceNumber { get; set; }
        public PackageRating packageRating { get; set; }
    }

    public class PackageRating
    {
        public List<PackageRateDetail> packageRateDetails { get; set; }
    }

    public class PackageRateDetail
    {
        public string rateType { get; set; }
        public double netCharge { get; set; }
        public string currency { get; set; }
    }

    public class CancelResponse
    {
        public string transactionId { get; set; }
        public CancelOutput output { get; set; }
    }

    public class CancelOutput
    {
        public bool cancelledShipment { get; set; }
        public bool successMessage { get; set; }
        public List<Alert> alerts { get; set; }
    }

    public class Alert
    {
        public string code { get; set; }
        public string message { get; set; }
        public string alertType { get; set; }
    }
}
