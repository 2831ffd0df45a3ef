/*
 * The shipment request of the PurolatorC web API, as PurolatorShipApi builds it from the carrier models.
 * The program hands it to the BeforeSendingShipmentPurolator formula before sending, so every part is
 * a plain settable property.
 */
using System;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.PurolatorC.ShipWebReference
{
    /// <summary>
    /// Who pays the freight; the values follow EvlaVia.Common.Enums.FreightPayTerms (ClickAndShip is the sender's account).
    /// </summary>
    public enum FreightPaymentType
    {
        ClickAndShip = 0,
        Recipient = 1,
        ThirdParty = 2,
        Consignee = 3
    }

    public class CreateShipmentRequestContainer
    {
        public string AccountNumber { get; set; }

        /// <summary>Label format: PDF, ZPL or DPL.</summary>
        public string PrinterType { get; set; }

        public Shipment Shipment { get; set; }
    }

    public class Shipment
    {
        public DateTime ShipmentDate { get; set; }
        public Address SenderInformation { get; set; }
        public Address ReceiverInformation { get; set; }
        public bool FromOnLabelIndicator { get; set; }
        public PackageInformation PackageInformation { get; set; }
        public PaymentInformation PaymentInformation { get; set; }
        public string DeliveryInstructions { get; set; }
        public string SalesOrderNumber { get; set; }
        public string PurchaseOrderNumber { get; set; }
    }

    public class Address
    {
        public string Name { get; set; }
        public string Company { get; set; }
        public string StreetAddress1 { get; set; }
        public string StreetAddress2 { get; set; }
        public string StreetAddress3 { get; set; }
        public string City { get; set; }
        public string Province { get; set; }
        public string Country { get; set; }
        public string PostalCode { get; set; }
        public string Phone { get; set; }
        public bool IsResidential { get; set; }
    }

    public class PackageInformation
    {
        public string ServiceID { get; set; }
        public string Description { get; set; }
        public int TotalPieces { get; set; }
        public double TotalWeight { get; set; }
        public string WeightUnit { get; set; }
        public string SignatureOption { get; set; }
        public bool SaturdayDelivery { get; set; }
        public bool SaturdayPickup { get; set; }
        public List<Piece> PiecesInformation { get; set; }
    }

    public class Piece
    {
        public string SequenceNumber { get; set; }
        public double Weight { get; set; }
        public double? Length { get; set; }
        public double? Width { get; set; }
        public double? Height { get; set; }
        public string DimensionUnit { get; set; }
        public List<string> References { get; set; }
    }

    public class PaymentInformation
    {
        public FreightPaymentType PaymentType { get; set; }
        public string RegisteredAccountNumber { get; set; }
        public string BillingAccountNumber { get; set; }
    }
}
