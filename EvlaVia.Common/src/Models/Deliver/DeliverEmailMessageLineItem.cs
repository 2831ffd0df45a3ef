/*
 * Holds one flat record in which order-level fields (numbers, dates, quantities, status, shipping)
 * sit beside item-level fields (part, SKU, unit, item quantities, weight) and free custom fields.
 * Every property carries a JsonProperty attribute that names its JSON key, so the type does
 * nothing beyond mapping to and from JSON.
 */
using Newtonsoft.Json;
using System;

namespace EvlaVia.Common.Models.Deliver
{
    public class DeliverEmailMessageLineItem
    {
        /// <summary>
        /// Each key is fixed to the property's current name, so renaming a C# property leaves the
        /// JSON key unchanged unless the attribute is edited too.
        /// </summary>
        [JsonProperty(PropertyName = "OrderNumber")]
        public string OrderNumber { get; set; }

        [JsonProperty(PropertyName = "SalesOrder")]
        public string SalesOrder { get; set; }

        [JsonProperty(PropertyName = "PONumber")]
        public string PONumber { get; set; }

        /// <summary>
        /// Nullable, so a missing or null date stays null instead of DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "OrderDate")]
        public Nullable<DateTime> OrderDate { get; set; }

        [JsonProperty(PropertyName = "RequiredDeliveryDate")]
        public Nullable<DateTime> RequiredDeliveryDate { get; set; }

        /// <summary>
        /// Order-level quantities are decimal and stay 0 when the key is missing, so 0 and absent
        /// cannot be told apart.
        /// </summary>
        [JsonProperty(PropertyName = "OrderQty")]
        public decimal OrderQty { get; set; }

        [JsonProperty(PropertyName = "LoadQty")]
        public decimal LoadQty { get; set; }

        [JsonProperty(PropertyName = "DeliveredQty")]
        public decimal DeliveredQty { get; set; }

        [JsonProperty(PropertyName = "RejectedQty")]
        public decimal RejectedQty { get; set; }

        [JsonProperty(PropertyName = "Status")]
        public string Status { get; set; }

        [JsonProperty(PropertyName = "RejectionReason")]
        public string RejectionReason { get; set; }

        [JsonProperty(PropertyName = "Warehouse")]
        public string Warehouse { get; set; }

        [JsonProperty(PropertyName = "SpecialInstructions")]
        public string SpecialInstructions { get; set; }

        [JsonProperty(PropertyName = "DocumentType")]
        public string DocumentType { get; set; }

        [JsonProperty(PropertyName = "ErpOrderType")]
        public string ErpOrderType { get; set; }

        [JsonProperty(PropertyName = "ShipViaDesc")]
        public string ShipViaDesc { get; set; }

        [JsonProperty(PropertyName = "OrderComment")]
        public string OrderComment { get; set; }

        [JsonProperty(PropertyName = "InvoiceNumber")]
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Nullable weight: when absent it stays null rather than 0.
        /// </summary>
        [JsonProperty(PropertyName = "OrderWeight")]
        public Nullable<decimal> OrderWeight { get; set; }

        /// <summary>
        /// Nullable line number. The fields from here down describe a single item line.
        /// </summary>
        [JsonProperty(PropertyName = "LineNumber")]
        public Nullable<int> LineNumber { get; set; }

        [JsonProperty(PropertyName = "PartNumber")]
        public string PartNumber { get; set; }

        [JsonProperty(PropertyName = "CusPartNumber")]
        public string CusPartNumber { get; set; }

        [JsonProperty(PropertyName = "PartDesc")]
        public string PartDesc { get; set; }

        [JsonProperty(PropertyName = "AltDesc")]
        public string AltDesc { get; set; }

        [JsonProperty(PropertyName = "SKU")]
        public string SKU { get; set; }

        [JsonProperty(PropertyName = "ItemUom")]
        public string ItemUom { get; set; }

        /// <summary>
        /// Item quantities are int, unlike the decimal order quantities above, so they hold only
        /// whole numbers.
        /// </summary>
        [JsonProperty(PropertyName = "ItemQty")]
        public int ItemQty { get; set; }

        [JsonProperty(PropertyName = "ItemLoadQty")]
        public int ItemLoadQty { get; set; }

        [JsonProperty(PropertyName = "ItemDeliveredQty")]
        public int ItemDeliveredQty { get; set; }

        [JsonProperty(PropertyName = "ItemRejectedQty")]
        public int ItemRejectedQty { get; set; }

        [JsonProperty(PropertyName = "ItemWeight")]
        public Nullable<decimal> ItemWeight { get; set; }

        [JsonProperty(PropertyName = "Bin")]
        public string Bin { get; set; }

        [JsonProperty(PropertyName = "ProductClass")]
        public string ProductClass { get; set; }

        /// <summary>
        /// A string rather than bool, so it keeps the text supplied.
        /// </summary>
        [JsonProperty(PropertyName = "IsHazardous")]
        public string IsHazardous { get; set; }

        [JsonProperty(PropertyName = "ItemCustom1")]
        public string ItemCustom1 { get; set; }

        [JsonProperty(PropertyName = "ContainerCode")]
        public string ContainerCode { get; set; }

        /// <summary>
        /// Custom1 to Custom5, like ItemCustom1, are free text with no meaning fixed here.
        /// </summary>
        [JsonProperty(PropertyName = "Custom1")]
        public string Custom1 { get; set; }

        [JsonProperty(PropertyName = "Custom2")]
        public string Custom2 { get; set; }

        [JsonProperty(PropertyName = "Custom3")]
        public string Custom3 { get; set; }

        [JsonProperty(PropertyName = "Custom4")]
        public string Custom4 { get; set; }

        [JsonProperty(PropertyName = "Custom5")]
        public string Custom5 { get; set; }
    }
}
