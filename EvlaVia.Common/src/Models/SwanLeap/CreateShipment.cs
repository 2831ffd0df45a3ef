using System.Collections.Generic;

namespace EvlaVia.Common.Models.SwanLeap
{
    public class CreateShipmentRequest
    {
        public CreateShipmentRequest(string apiKey)
        {
            api_key = apiKey;
            shipment_request = new List<ShipmentRequest>();
        }

        public string api_key { get; set; }
        public List<ShipmentRequest> shipment_request { get; set; }
    }

    public class ShipmentRequest
    {
        public ShipmentRequest()
        {
            origin = new Origin();
            destination = new Destination();
            bill_to = new BillTo();
            commodity_information = new List<CommodityInformation>();
        }

        public string pick_ticket_number { get; set; }
        public string freight_charge_terms { get; set; }
        public string equipment_type { get; set; }
        public string special_instructions { get; set; }
        public string shipping_notes { get; set; }
        public Origin origin { get; set; }
        public Destination destination { get; set; }
        public BillTo bill_to { get; set; }
        public List<CommodityInformation> commodity_information { get; set; }
    }

    public class SwanLeapAddress
    {
        public string company { get; set; }
        public string name { get; set; }
        public string street1 { get; set; }
        public string street2 { get; set; }
        public string street3 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string country { get; set; }
        public string phone { get; set; }
        public string email { get; set; }
        public string address_type { get; set; }
        public bool collapse { get; set; }
    }

    public class Origin : SwanLeapAddress
    {
    }

    public class Destination : SwanLeapAddress
    {
    }

    public class BillTo : SwanLeapAddress
    {
    }

    public class CommodityInformation
    {
        public CommodityInformation()
        {
            goods_information = new List<GoodsInformation>();
        }

        public string freight_package_type { get; set; }
        public int freight_package_qty { get; set; }
        public string handling_unit_type { get; set; }
        public int handling_units { get; set; }
        public decimal package_length { get; set; }
        public decimal package_width { get; set; }
        public decimal package_height { get; set; }
        public double total_weight { get; set; }
        public string reference_value_1 { get; set; }
        public string reference_value_2 { get; set; }
        public string po_number { get; set; }
        public string so_number { get; set; }
        public List<GoodsInformation> goods_information { get; set; }
    }

    public class GoodsInformation
    {
        public string item_id { get; set; }
        public string item_category { get; set; }
        public string item_description { get; set; }
        public string item_order_qty { get; set; }
        public string item_shipped_qty { get; set; }
        public string item_freight_class { get; set; }
        public string item_nmfc { get; set; }
        public bool item_is_hazmat { get; set; }
        public string item_unit_value { get; set; }
        public string item_unit_of_measure { get; set; }
        public string item_unit1_weight { get; set; }
        public string item_po_number { get; set; }
        public string item_so_number { get; set; }
        public string item_country_of_manufacture { get; set; }
        public string item_harmonized_code { get; set; }
        public string item_customs_value { get; set; }
        public International international { get; set; }
    }

    public class International
    {
        public string InvoiceEEICN22UnitPrice { get; set; }
        public string InvoiceNetWeight { get; set; }
        public string EEICOGrossWeight { get; set; }
        public string EEILicenseExpirationDate { get; set; }
        public bool IsNAFTAPrintGoodOnNAFTA { get; set; }
        public bool IsSLIPrintGoodonSLI { get; set; }
    }

    public class CreateShipmentResponse
    {
        public bool success { get; set; }
        public string shipment_id { get; set; }
        public string url { get; set; }
        public string error { get; set; }
        public string error_message { get; set; }
    }
}
