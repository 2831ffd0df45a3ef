using System;
using System.Collections.Generic;

namespace EvlaVia.Common.Models.FreightPop
{
    public class ImportOrder
    {
        public ImportOrder()
        {
            ShipperAddress = new ShipperAddress();
            ConsigneeAddress = new ConsigneeAddress();
            Items = new List<Item>();
            ProductDetails = new List<ProductDetail>();
            AdditionalDetails = new AdditionalDetails();
        }

        public string OrderNumber { get; set; }
        public Carrier Carrier { get; set; }
        public DateTime ShipDate { get; set; }
        public bool IncludeReturnLabel { get; set; }
        public string Reference1 { get; set; }
        public string Reference2 { get; set; }
        public string Reference3 { get; set; }
        public string Reference4 { get; set; }
        public string Reference5 { get; set; }
        public string Reference6 { get; set; }
        public int PaymentTerm { get; set; }
        public ThirdPartyAccountInfo ThirdPartyAccountInfo { get; set; }
        public ShipperAddress ShipperAddress { get; set; }
        public ConsigneeAddress ConsigneeAddress { get; set; }
        public List<Item> Items { get; set; }
        public List<ProductDetail> ProductDetails { get; set; }
        public AdditionalDetails AdditionalDetails { get; set; }
    }

    public class Carrier
    {
        public Carrier()
        {
            Service = new Service();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public Service Service { get; set; }
    }

    public class Service
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class ThirdPartyAccountInfo
    {
        public string AccountNumber { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
    }

    public class FreightPopAddress
    {
        public string CompanyId { get; set; }
        public string Company { get; set; }
        public string AttentionTo { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
    }

    public class ShipperAddress : FreightPopAddress
    {
    }

    public class ConsigneeAddress : FreightPopAddress
    {
    }

    public class ReturnAddress : FreightPopAddress
    {
    }

    public class Item
    {
        public int Unit { get; set; }
        public string Description { get; set; }
        public int Quantity { get; set; }
        public double Weight { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public int PackageType { get; set; }
        public double FreightClass { get; set; }
        public List<InnerPieces> InnerPieces { get; set; }
    }

    public class InnerPieces
    {
        public int PackageType { get; set; }
        public int Quantity { get; set; }
    }

    public class ProductDetail
    {
        public string OrderNumber { get; set; }
        public string PackageId { get; set; }
    }

    public class AdditionalDetails
    {
        public List<int> Accessorials { get; set; }
        public string SpecialInstructions { get; set; }
    }

    public class PickupDetails
    {
        public DateTime ScheduledShipDate { get; set; }
    }

    public class Document
    {
        public string Type { get; set; }
        public string Number { get; set; }
    }

    public class GetTokenRequest
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class GetTokenResponse
    {
        public TokenData Data { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
    }

    public class TokenData
    {
        public string AccessToken { get; set; }
    }

    public class ShipmentResponse
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }
}
